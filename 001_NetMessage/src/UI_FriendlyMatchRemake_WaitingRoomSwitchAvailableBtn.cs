/*
 * Toggle button on the friendly-match waiting-room board that flips the manager's AvailableSwitch
 * and then resets the board's page. It is disabled while the network layer's RefreshHold is set.
 * Its centred localized label changes colour with the enabled and pressed state.
 */
using gs;
using UnityEngine;

public class UI_FriendlyMatchRemake_WaitingRoomSwitchAvailableBtn : Gui2ImgBtn
{
    public UI_FriendlyMatchRemake_WaitingRoomSwitchAvailableBtn(GuiControl parent, TextureMgr.AlignOPT alignOpt, float marginx, float marginy) : base(parent, "ios_toggle_friend_enter_top", "ios_toggle_friend_enter_top_on", alignOpt, marginx, marginy, ConstEHeader.EHTYPE.ehFriendlyMatchWaitingRoomBoarder, 1f)
    {
        mDisableImageName = TaiManager.Instance.GetInfo("ios_toggle_friend_enter_top_non");
    }

    /// <summary>
    /// Enable is refreshed before base.Update runs, so the base update already sees this frame's
    /// state; RefreshHold on means disabled.
    /// </summary>
    override public void Update(int timeElapsed)
    {
        if (Singleton<CNetwork>.Instance.RefreshHold)
        {
            Enable = false;
        }
        else
        {
            Enable = true;
        }

        base.Update(timeElapsed);
    }

    public override void Draw(Material mat)
    {
        base.Draw(mat);

        // Label colour: Ivory when enabled and pressed, black when enabled and not pressed,
        // TextColor when disabled.
        TextureMgr.Instance.DrawFont("font20", mRect.center.x, mRect.center.y, Singleton<LocalizedMgr>.Instance.GetLocalText("Buddy_Match_14"), Enable ? (mClicked) ? gs.gsColor.Ivory : Color.black : gs.gsColor.TextColor, TextureMgr.AlignOPT.CENTER_MID, 0, 0.87f);
    }

    public override void ClickAction()
    {
        base.ClickAction();

        // Each click flips mClicked and writes the new value to AvailableSwitch, so the two change
        // together. If a board exists, its ResetPage is then called.
        if (!mClicked)
        {
            Singleton<FriendlyMatchRemakeMgr>.Instance.AvailableSwitch = true;
            mClicked = true;
        }
        else
        {
            Singleton<FriendlyMatchRemakeMgr>.Instance.AvailableSwitch = false;
            mClicked = false;
        }

        if (UI_FriendlyMatchRemake_WaitingRoomBoarder.Instance != null)
        {
            UI_FriendlyMatchRemake_WaitingRoomBoarder.Instance.ResetPage();
        }
    }
}
