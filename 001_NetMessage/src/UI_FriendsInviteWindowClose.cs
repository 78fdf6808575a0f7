/*
 * Close button of the friend invite window: on click it closes the parent through CloseBoarder
 * when the parent is that window, and clears the random-room reservation flag that the
 * room-setting button passes on when it looks up a tournament.
 */
using UnityEngine;

public class UI_FriendsInviteWindowClose : Gui2ImgBtn
{
    public UI_FriendsInviteWindowClose(GuiControl parent, TextureMgr.AlignOPT alignOpt, float marginx, float marginy)
        : base(parent, "ios_btn_popup_close_normal", "ios_btn_popup_close_click", alignOpt, marginx, marginy, ConstEHeader.EHTYPE.EH_FRIENDS_INVITE_WINDOW_CLOSE)
    {
    }

    public override void ClickAction()
    {
        base.ClickAction();

        UI_FriendsInviteWindow window = this.mParentControl as UI_FriendsInviteWindow;
        if (window != null)
            window.CloseBoarder();

        // The flag is cleared even when the parent is not the expected window.
        Singleton<RoomManager>.Instance.m_bFriendsInviteRandomRoomReserve = false;
    }
}
