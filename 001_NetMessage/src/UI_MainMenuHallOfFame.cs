using UnityEngine;

/// <summary>
/// Lobby menu icon that opens the hall of fame on the tab that is enabled (fame first).
/// </summary>
public class UI_MainMenuHallOfFame : UI_MainLobbyIconBase
{
    public UI_MainMenuHallOfFame(GuiControl parent, string IconText, TextureMgr.AlignOPT alignOpt, float marginx, float marginy)
        : base(parent, "ios_icon_fame_normal", "ios_icon_fame_click", IconText, alignOpt, marginx, marginy, ConstEHeader.EHTYPE.GameExplain)
    {
    }

    public override void ClickAction()
    {
        gs.HALL_OF_TAP eTap = Singleton<HallOfFameManager>.Instance.IsAcitveHallOfFameButton() ? gs.HALL_OF_TAP.HALL_OF_TAP_FAME : gs.HALL_OF_TAP.HALL_OF_TAP_RECORD;

        GuiManager.Instance.Canvas.DestroyAll();
        UI_HallofFameMain kUI = UIManager.Instance.Push<UI_HallofFameMain>("Halloffame/Halloffame", false, false);
        kUI.Init(eTap);
    }
}
