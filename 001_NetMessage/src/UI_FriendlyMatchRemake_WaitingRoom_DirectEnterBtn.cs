/*
 * Quick-join button on the waiting-room board that sends the quick-join room request through
 * CNetwork when clicked. It is kept disabled while the manager's GallerySwitch is on, both when
 * built and on every Update. It draws a fixed black localized label over its image.
 */
using NetMessage;
using UnityEngine;
using gs;

public class UI_FriendlyMatchRemake_WaitingRoom_DirectEnterBtn : Gui2ImgBtn
{
    public UI_FriendlyMatchRemake_WaitingRoom_DirectEnterBtn(GuiControl parent, TextureMgr.AlignOPT alignOpt, float marginx, float marginy)
        : base(parent, "ios_btn_friend_enter_quick_on", "ios_btn_friend_enter_quick", alignOpt, marginx, marginy, ConstEHeader.EHTYPE.ehFriendlyMatchWaitingRoomBoarder)
    {
        mDisableImageName = TaiManager.Instance.GetInfo("ios_btn_friend_enter_quick_non");
        // Enable is written only when it disagrees with GallerySwitch, so the result is always
        // Enable equal to the opposite of GallerySwitch.
        if(Enable && Singleton<FriendlyMatchRemakeMgr>.Instance.GallerySwitch)
        {
            Enable = false;
        }
        else if(!Enable && !Singleton<FriendlyMatchRemakeMgr>.Instance.GallerySwitch)
        {
            Enable = true;
        }
    }

    public override void Update(int timeElapsed)
    {
        base.Update(timeElapsed);
        // The same sync runs each frame after base.Update, so toggling the gallery switch changes
        // this button on the next update.
        if(Enable && Singleton<FriendlyMatchRemakeMgr>.Instance.GallerySwitch)
        {
            Enable = false;
        }
        else if(!Enable && !Singleton<FriendlyMatchRemakeMgr>.Instance.GallerySwitch)
        {
            Enable = true;
        }
    }

    public override void Draw(Material mat)
    {
        base.Draw(mat);
        TextureMgr.Instance.DrawFont("font20", mRect.center.x, mRect.center.y, Singleton<LocalizedMgr>.Instance.GetLocalText("Buddy_Match_11"), Color.black, TextureMgr.AlignOPT.CENTER_MID, 0, 1.1f);
    }

    public override void ClickAction()
    {
        base.ClickAction();

        // No room or channel is passed with the quick-join request.
        Singleton<CNetwork>.Instance.GAME_REQ_FRIENDLY_MATCH_ROOM_QUICK_JOIN();
    }
}
