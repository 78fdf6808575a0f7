/*
 * Toggle button on the waiting-room board that flips the manager's GallerySwitch, the flag read by
 * the room tiles, their enter buttons and the quick-join button. Its pressed state starts from the
 * manager's current value. It is disabled while RefreshHold is set, and each click ends with the
 * board's ResetPage.
 */
using gs;
using UnityEngine;

public class UI_FriendlyMatchRemake_WaitingRoomSwitchGalleryBtn : Gui2ImgBtn
{
    public UI_FriendlyMatchRemake_WaitingRoomSwitchGalleryBtn(GuiControl parent, TextureMgr.AlignOPT alignOpt, float marginx, float marginy) : base(parent, "ios_btn_friend_enter_top_set_off", "ios_btn_friend_enter_top_set_on", alignOpt, marginx, marginy, ConstEHeader.EHTYPE.ehFriendlyMatchWaitingRoomBoarder, 1f)
    {
        mDisableImageName = TaiManager.Instance.GetInfo("ios_btn_friend_enter_top_set_off");
        // Seeding mClicked from GallerySwitch makes the pressed look match the flag from the first
        // frame.
        mClicked = Singleton<FriendlyMatchRemakeMgr>.Instance.GallerySwitch;
    }

    override public void Update(int timeElapsed)
    {
        // Unlike the Available toggle, base.Update runs before Enable is refreshed from
        // RefreshHold.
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

        // The flag and mClicked flip together. A room tile reads GallerySwitch into m_bEnable only
        // when it is built, so ResetPage follows the change.
        if (!mClicked)
        {
            Singleton<FriendlyMatchRemakeMgr>.Instance.GallerySwitch = true;
            mClicked = true;
        }
        else
        {
            Singleton<FriendlyMatchRemakeMgr>.Instance.GallerySwitch = false;
            mClicked = false;
        }

        if (UI_FriendlyMatchRemake_WaitingRoomBoarder.Instance != null)
        {
            UI_FriendlyMatchRemake_WaitingRoomBoarder.Instance.ResetPage();
        }
    }
}
