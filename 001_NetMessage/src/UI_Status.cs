/*
 * Full-screen status screen. It builds the my-info top menu and the left border, sends the trophy
 * info request, and then creates the trophy-room move button, all inside the constructor.
 */
using UnityEngine;

public class UI_Status : GuiControl
{
    public UI_Status(GuiControl parent)
    {
        // The rect spans the whole screen from (0, 0), so children align against screen edges.
        OriginalInfo rtInfo = TextureMgr.AdjRect(
            new Rect(
                    0,
                    0,
                    Screen.width,
                    Screen.height));

        Init(parent, rtInfo);

        new UI_MyInfoMenuTop(this, MyInfoActionMgr.MYINFO_MENU.eMYINFO_MENU_MYINFO);
        new UI_StatusLeftBorder(this, TextureMgr.AlignOPT.CENTER_TOP, -312.0f, 82, 28);
        // the player's trophies (TrophyMgr keeps the answer's, which the trophy room shows) and the room's move button
        Singleton<CNetwork>.Instance.GAME_REQ_TROPHY_INFO();
        new UI_TrophyCompleteMsgBoxTrophyroomMoveBtn(this, "ios_btn_trophy_room", "ios_btn_trophy_room_click", Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_1303", false), "font30", Color.black, TextureMgr.AlignOPT.CENTER_MID, 160.0f, 0.0f, ConstEHeader.EHTYPE.GUI_EVENT_NONE);
    }
}
