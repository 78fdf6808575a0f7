/*
 * Button that shows a build-provided text centered on its image and, when clicked, asks HUB2 to
 * show the edit/facebook dialog after the base click handling.
 */
using UnityEngine;

public class UI_FacebookAccount : Gui2ImgBtn
{
    private string mWithHub;

    public UI_FacebookAccount(GuiControl parent, TextureMgr.AlignOPT alignOpt, float marginx, float marginy)
        : base(parent, "ios_btn_chance_infolist_normal", "ios_btn_chance_infolist_click", alignOpt, marginx, marginy, ConstEHeader.EHTYPE._EH_FRIEND_POPUP_MESSAGE_OVERRAP_MOVE, 1f)
    {
        // Read once at construction, so the label stays the same for as long as this button lives.
        mWithHub = BuildInfo.GetWithHubMsg2();
    }

    public override void Draw(Material mat)
    {
        float sCALE = TextureMgr.Instance.SCALE;
        base.Draw(mat);
        TextureMgr.Instance.DrawFont("font30", mRect.x + mRect.width / 2f, mRect.y + mRect.height / 2f, mWithHub, Color.white, TextureMgr.AlignOPT.CENTER_MID);
    }

    public override void ClickAction()
    {
        base.ClickAction();
        HUB2.RequestShowDialog("edit/facebook");
    }
}
