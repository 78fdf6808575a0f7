/*
 * Close button using the popup-close images; UI_GuildWarMemberInfo attaches one to itself, so a
 * click tears down that popup.
 */
using UnityEngine;
using NetMessage;
using static ConstEHeader;

public class UI_GuildMemberInfoCloseBtn : Gui2ImgBtn
{
    public UI_GuildMemberInfoCloseBtn(GuiControl parent, TextureMgr.AlignOPT alignOpt, float marginx, float marginy)
      : base(parent, "ios_btn_popup_close_normal", "ios_btn_popup_close_click", alignOpt, marginx, marginy, EHTYPE.EH_BTN_CLOSE_UI)
    {

    }

    public override void ClickAction()
    {
        base.ClickAction();
        // Destroying the parent triggers its onDestroy, which clears GuildWarMgr's popup
        // reference.
        Parent.Destroy(false);
    }
}
