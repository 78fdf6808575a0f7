/*
 * Confirm button of the room-setting panel. On click it reads the parent panel's current choices
 * and turns them into a course code, tee number and hole count. It asks the invite division for a
 * matching tournament and, if one exists, sends a room-setting request with that tournament's ID.
 * It then stores the choices as the recent selections and closes the settings window. Its label is
 * a localized text drawn centered on the button.
 */
using UnityEngine;

public class UI_FriendInviteRoomSettingButton : Gui2ImgBtn
{
    public UI_FriendInviteRoomSettingButton(GuiControl parent, TextureMgr.AlignOPT alignOpt, float marginx, float marginy)
        : base(parent, "ios_btn_popup_01_normal", "ios_btn_popup_01_click", alignOpt, marginx, marginy, ConstEHeader.EHTYPE.EH_FRIENDS_INVITE_WINDOW_CLOSE)
    {
    }

    public override void ClickAction()
    {
        base.ClickAction();

        // The parent is the settings panel, which creates this button only in room-setting mode.
        UI_FriendsInviteWindowBG windowbg = mParentControl as UI_FriendsInviteWindowBG;

        bool isstrocke      = windowbg.m_nMatchTypeIdx == 1;
        // The course index from the panel is passed on unchanged as the course code.
        int coursecode      = windowbg.m_nCourseIdx;
        int teetype         = windowbg.m_nTeeTypeIdx + 1; //티타입을 1이부터 시작하기때문에 + 1 해줌
        // Hole row index maps to a multiple of three: index 0 gives 3 holes, 1 gives 6 and 2 gives
        // 9.
        int holecount       = windowbg.m_nHoleCountTypeIdx * 3 + 3;


        // If no division or no matching tournament is found, no request is sent, but the recent
        // choices are still saved and the window still closes.
        Division inviteDivision = Singleton<DivisionManager>.Instance.GetFirstDivision(gs.Tournament.MAINMODE_TYPE.GAMEMODE_TYPE_INVITER);
        if (inviteDivision != null)
        {
            Tournament invitetourna = inviteDivision.GetFriendsInviteTournament(coursecode, teetype, holecount, Singleton<RoomManager>.Instance.m_bFriendsInviteRandomRoomReserve);
            if (invitetourna != null)
            {
                // 결정된 토너먼트로 참가
                Singleton<CNetwork>.Instance.GAME_REQ_ROOM_SETTING(invitetourna.ID);
            }
        }
        
       

        // These recent indices are what UI_FriendsInviteWindowBG prefers when it picks its default
        // selections the next time it is built.
        Singleton<CMatchingScript>.Instance.m_nRecentMatchTypeIdx       = windowbg.m_nMatchTypeIdx;
        Singleton<CMatchingScript>.Instance.m_nRecentHoleCountTypeIdx   = windowbg.m_nHoleCountTypeIdx;
        Singleton<CMatchingScript>.Instance.m_nRecentTeeTypeIdx         = windowbg.m_nTeeTypeIdx;
        Singleton<CMatchingScript>.Instance.m_nRecentCourseIdx          = windowbg.m_nCourseIdx;

        // Closing runs the window's onDestroy, which clears its static instance and ends UI
        // capture mode.
        UI_FriendsInviteRoomSettingWindow.Instance.Destroy(false);
    }

    public override void Draw(Material mat)
    {
        base.Draw(mat);
        TextureMgr.Instance.DrawFont("font30", mRect.x + mRect.width / 2f, mRect.y + mRect.height / 2f, Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_72"), Color.black, TextureMgr.AlignOPT.CENTER_MID, 0, 0.9f, true, -1, true);
    }
}
