/*
 * Competition-mode scroll list that feeds GameModeInfoManager's competition list into
 * UI_MainGameModeScrollBase, which builds the buttons.
 */
using UnityEngine;

//-------------------------------------------------------------------------------
//------------------------ 메인 로비 게임모드 스크롤
//------------------------ UI_MainGameModeConpetitionScroll : UI_MainGameModeScrollBase
//-------------------------------------------------------------------------------
public class UI_MainGameModeConpetitionScroll : UI_MainGameModeScrollBase
{
    //-------------------------------------------------------------------------------
    public UI_MainGameModeConpetitionScroll(GuiControl parent, TextureMgr.AlignOPT alignOpt, float marginx, float marginy, float sizex, float sizey)
        : base(parent, alignOpt, marginx, marginy, sizex, sizey, Singleton<GameModeInfoManager>.Instance.ListGameModeInfoCompetition)
    {
        // 경쟁게임모드 리스트가 없으면 처리하지 않고 return
        if (Singleton<GameModeInfoManager>.Instance.ListGameModeInfoCompetition == null)
        {
            // The base constructor has already received this list and skips building when it is
            // null, so this return only ends the constructor.
            return;
        }
    }
}
