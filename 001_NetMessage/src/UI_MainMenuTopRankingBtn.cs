using UnityEngine;

/// <summary>A top menu's button to the rankings; with no event of its own given it goes to the ranking screen (MAINMENU_MAIN_TO_RANK).</summary>
public class UI_MainMenuTopRankingBtn : UI_MainMenuTopBtn
{
    public UI_MainMenuTopRankingBtn(GuiControl parent, string name, TextureMgr.AlignOPT alignOpt,
        float marginx, float marginy, ConstEHeader.EHTYPE eType)
        : base(parent, "ios_btn_main_ranking_gamemode_normal", "ios_btn_main_ranking_gamemode_click", name, alignOpt, marginx, marginy, eType == ConstEHeader.EHTYPE.EH_UNKNOWN ? ConstEHeader.EHTYPE.MAINMENU_MAIN_TO_RANK : eType)
    {
    }
}
