/*
 * Close button of the settings window: on click it destroys the window through its static
 * instance, so no settings are sent.
 */
using UnityEngine;

public class UI_FriendsInviteRoomSettingWindowClose : Gui2ImgBtn
{
    public UI_FriendsInviteRoomSettingWindowClose(GuiControl parent, TextureMgr.AlignOPT alignOpt, float marginx, float marginy)
        : base(parent, "ios_btn_popup_close_normal", "ios_btn_popup_close_click", alignOpt, marginx, marginy, ConstEHeader.EHTYPE.EH_FRIENDS_INVITE_WINDOW_CLOSE)
    {
    }

    public override void ClickAction()
    {
        base.ClickAction();

        UI_FriendsInviteRoomSettingWindow.Instance.Destroy(false);
    }
}
