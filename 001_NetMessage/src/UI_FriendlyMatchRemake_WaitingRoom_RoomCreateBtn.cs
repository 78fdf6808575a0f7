/*
 * Button on the waiting-room board that opens the create-room UI through UIManager when clicked.
 * It draws a localized black label centred on its image.
 */
using NetMessage;
using UnityEngine;
using gs;

public class UI_FriendlyMatchRemake_WaitingRoom_RoomCreateBtn : Gui2ImgBtn
{
    public UI_FriendlyMatchRemake_WaitingRoom_RoomCreateBtn(GuiControl parent, TextureMgr.AlignOPT alignOpt, float marginx, float marginy)
        : base(parent, "ios_btn_friend_enter_create_on", "ios_btn_friend_enter_create", alignOpt, marginx, marginy, ConstEHeader.EHTYPE.ehFriendlyMatchWaitingRoomBoarder)
    {
    }

    public override void Draw(Material mat)
    {
        base.Draw(mat);

        TextureMgr.Instance.DrawFont("font20", mRect.center.x, mRect.center.y, Singleton<LocalizedMgr>.Instance.GetLocalText("Buddy_Match_12"), Color.black, TextureMgr.AlignOPT.CENTER_MID, 0, 1.1f);
    }

    public override void ClickAction()
    {
        base.ClickAction();

        // Nothing goes to the network here; the create-room flow starts in the UI this call opens.
        UIManager.Instance.CreateFriendlyMatch_CreateRoom(false);
    }
}
