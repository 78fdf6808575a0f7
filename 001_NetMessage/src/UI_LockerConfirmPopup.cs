/*
 * Confirmation popup for selling the selected items. The constructor centres a background texture
 * on the canvas and adds three buttons. Draw dims the screen and then draws the background and a
 * description line. When the "ok" event arrives, RunEvent sends the selected-item sell request and
 * closes the popup. The lower "Close" button and the top-right close button raise the same "Close"
 * event, so RunEvent handles only two cases.
 */
using gs;
using UnityEngine;

public class UI_LockerConfirmPopup : GuiControl
{
    TexInfo mBG;
    InvenItemBase mInvenItemBase;
    public UI_LockerConfirmPopup()
    {
        mBG = TaiManager.Instance.GetInfo("ios_img_popup_01");
        // The popup rectangle is sized from the background texture and centred on the canvas, so
        // the buttons' CENTER_BOT and RIGHT_TOP offsets are measured against the texture's bounds.
        var rt = TextureMgr.AdjRect((GuiControl)GuiManager.Instance.Canvas, TextureMgr.AlignOPT.CENTER_MID, 0, 0, mBG.Width, mBG.Height);
        Init(GuiManager.Instance.Canvas, rt);
        new UI_TextBtn(this, "ios_btn_popup_02_normal", "ios_btn_popup_02_click",
          Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_72"), "ok",
          TextureMgr.AlignOPT.CENTER_BOT, -120, 65, false);
        new UI_TextBtn(this, "ios_btn_popup_02_normal", "ios_btn_popup_02_click",
        Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_129"), "Close",
            TextureMgr.AlignOPT.CENTER_BOT, 120, 65, false);

        new UI_TextBtn(this, "ios_btn_popup_close_normal", "ios_btn_popup_close_click",
        string.Empty, "Close",
            TextureMgr.AlignOPT.RIGHT_TOP, -15, -25, false);
    }
    public override void Draw(Material mat)
    {
        // A black overlay at 30% alpha covers the whole screen before the background and text are
        // drawn. base.Draw runs last, so anything it draws lands above them.
        TextureMgr.Instance.DrawSolidRect(new Rect(0, 0, Screen.width, Screen.height),
            new Color(0, 0, 0, 0.3f));
        TextureMgr.Instance.DrawInfo(mBG, mRect.x, mRect.y, TextureMgr.AlignOPT.LEFT_TOP);

        //텍스트 설명
        TextureMgr.Instance.DrawFont("font20", mRect.center.x, mRect.y + 150 * SCALE,
            Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_2072", true),
            Color.white, TextureMgr.AlignOPT.CENTER_MID, 1, 1.0f);

        base.Draw(mat);
    }
    public override bool IsContains(Vector2 pos)
    {
        // Every position counts as inside this popup, including points outside its background
        // rectangle.
        return true;
    }

    protected override void RunEvent(GuiControl sender, string args)
    {
        // The event strings come from the constructor's buttons: "ok" from the left button and
        // "Close" from the other two. Any other string is ignored. The sell request takes no
        // arguments, so the popup does not pass the selection itself.
        if (args == "Close")
        {
            Destroy(false);
        }
        else if (args == "ok")
        {
            //판매버튼 눌렀을때.
            //패킷 보내기
            Singleton<CNetwork>.Instance.GAME_REQ_ITEM_SELECTED_SELL();
            Destroy(false);
        }
    }
}
