/*
 * Toggle button on the waiting-room board that flips the manager's InviteSwitch. It uses the same
 * images as the gallery toggle and takes its pressed state from the manager's current value. It is
 * disabled while RefreshHold is set, and each click ends with the board's ResetPage.
 */
using gs;
using UnityEngine;

public class UI_FriendlyMatchRemake_WaitingRoomSwitchInviteBtn : Gui2ImgBtn
{
    public UI_FriendlyMatchRemake_WaitingRoomSwitchInviteBtn(GuiControl parent, TextureMgr.AlignOPT alignOpt, float marginx, float marginy) : base(parent, "ios_btn_friend_enter_top_set_off", "ios_btn_friend_enter_top_set_on", alignOpt, marginx, marginy, ConstEHeader.EHTYPE.ehFriendlyMatchWaitingRoomBoarder, 1f)
    {
        mDisableImageName = TaiManager.Instance.GetInfo("ios_btn_friend_enter_top_set_off");
        // Seeding mClicked from InviteSwitch makes the pressed look match the flag from the first
        // frame.
        mClicked = Singleton<FriendlyMatchRemakeMgr>.Instance.InviteSwitch;
    }

    override public void Update(int timeElapsed)
    {
        // base.Update runs first, then Enable follows RefreshHold.
        base.Update(timeElapsed);

        if (Singleton<CNetwork>.Instance.RefreshHold)
        {
            Enable = false;
        }
        else
        {
            Enable = true;
        }
    }

    public override void ClickAction()
    {
        base.ClickAction();

        // Clicking flips mClicked and InviteSwitch together. If the board exists, its ResetPage is
        // called.
        if (!mClicked)
        {
            Singleton<FriendlyMatchRemakeMgr>.Instance.InviteSwitch = true;
            mClicked = true;
        }
        else
        {
            Singleton<FriendlyMatchRemakeMgr>.Instance.InviteSwitch = false;
            mClicked = false;
        }

        if (UI_FriendlyMatchRemake_WaitingRoomBoarder.Instance != null)
        {
            UI_FriendlyMatchRemake_WaitingRoomBoarder.Instance.ResetPage();
        }
    }
}
