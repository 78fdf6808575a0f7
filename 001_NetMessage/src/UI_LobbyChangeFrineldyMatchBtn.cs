/*
 * A button, drawn with a centred localized label, that is visible only when the local player is
 * room master and the room holds more than one player. Clicking it opens an OK/Cancel message box
 * whose buttons carry the UI_BT_OK and UI_BT_Sel_17 event types.
 */
using UnityEngine;

public class UI_LobbyChangeFrineldyMatchBtn : Gui2ImgBtn
{
    public UI_LobbyChangeFrineldyMatchBtn(GuiControl parent, string imgName, string downImage,
        TextureMgr.AlignOPT alignOpt, float marginx, float marginy, float scale)
        : base(parent, imgName, downImage, alignOpt,
            marginx, marginy, ConstEHeader.EHTYPE.UI_BT_Sel_17, scale)
    {
    }

    public override void ClickAction()
    {
        base.ClickAction();

        new UI_MessageBoxOKCancel(Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_1596", false), ConstEHeader.EHTYPE.UI_BT_OK, ConstEHeader.EHTYPE.UI_BT_Sel_17);
    }

    public override void Draw(Material mat)
    {
        base.Draw(mat);

        float fSCALE = TextureMgr.Instance.SCALE;
        // Text
        TextureMgr.Instance.DrawFont("font20", mRect.x + (mRect.width / 2f), mRect.y + (mRect.height / 2f),
            Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_1512", false), Color.black, TextureMgr.AlignOPT.CENTER_MID, 0, 0.95f, true);
    }

    public override void Update(int timeElapsed)
    {
        base.Update(timeElapsed);
        // This is re-evaluated every frame. For example, a master alone in the room (count 1)
        // hides the button, and it shows again once a second player joins.
        if ((Singleton<RoomManager>.Instance.MyPlayer.GetJoinInfo().roomMaster == 1) &&
            Singleton<RoomManager>.Instance.GetPlayerCount() > 1)
            Show();
        else Hide();
    }
}
