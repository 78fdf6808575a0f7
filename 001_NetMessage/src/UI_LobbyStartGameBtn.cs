/*
 * Start button for multiplayer lobbies; constructing it also starts the stand-by-room tutorial. A
 * click sends the room-start request only in a multiplayer game and only for the room master.
 * Drawing is skipped for non-masters, when no tournament is set, or in individual mode with fewer
 * than two players.
 */
using UnityEngine;
using NetMessage;

public class UI_LobbyStartGameBtn : Gui2ImgBtnType4
{
    public UI_LobbyStartGameBtn(GuiControl parent, TextureMgr.AlignOPT alignOpt, string btnText, string fontName,
        Color color, Color downColor, float marginx, float marginy, ConstEHeader.EHTYPE eType)
        : base(parent, alignOpt, btnText, fontName, color, downColor, marginx, marginy, eType, 1.0f)
    {
        Singleton<TutorialManager>.Instance.MakeTutorial_Start(TutorialStruct.TUTORIAL_START_TYPE.eTUTORIAL_START_TYPE_STAND_BY_ROOM, true, TutorialStruct.TUTORIAL_TYPE.eTUTORIAL_TYPE_MAX);
    }

    public override void ClickAction()
    {
        if (Singleton<RoomManager>.Instance.IsMultiGame() &&
                Singleton<RoomManager>.Instance.IsMaster(Singleton<RoomManager>.Instance.MyPlayer.UniqueID))
        {
            Singleton<CNetwork>.Instance.GAME_REQ_ROOM_START();
        }
    }

    public override void Draw(Material mat)
    {
        if (!Singleton<RoomManager>.Instance.IsMaster(Singleton<RoomManager>.Instance.MyPlayer.UniqueID))
            return;

        // For example, an individual-mode master alone in the room sees no button, while in other
        // modes a lone master still gets the button drawn.
        if (Singleton<RoomManager>.Instance.CurTournament == null ||
            (Singleton<RoomManager>.Instance.CurTournament.m_eGameMode == eGAME_MODE_.GM_INDIVIDUATION
            && Singleton<RoomManager>.Instance.GetPlayerCount() < 2))
            return;

        base.Draw(mat);
    }
}
