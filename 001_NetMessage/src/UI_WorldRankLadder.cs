/*
 * Builds the full-screen world ranking page. It sets the game state to UI_GAME and sizes itself to
 * the screen. It adds the top menu with the RANKING tab selected and the ladder board, then hides
 * the avatar and destroys the club. Releasing the back key or gamepad button 0 returns to game
 * mode selection, and other keys go to the base handler.
 */
using UnityEngine;

public class UI_WorldRankLadder : GuiControl
{
    public UI_WorldRankLadder(GuiControl parent)
    {
        CEngine.Instance.GAMESTATE = ConstEHeader.eGAMESTATE.UI_GAME;

        OriginalInfo info = TextureMgr.AdjRect(new Rect(0, 0, Screen.width, Screen.height));
        Init(parent, info);

        new UI_WorldRankMenuTop(this, UI_WorldRankMainMenuTopBtnSet.eTap.RANKING);
        
        new UI_WorldRankLadderBoard(this, TextureMgr.AlignOPT.CENTER_TOP, 60, 87, 130);
        HelpManager.Instance.CurrHelpBtn = HelpStruct.HELP_BTN_INDEX.eHELP_BTN_INDEX_WORLDCHAMPION;
        OutGameEntityManager.Instance.HideAvatar();
        OutGameEntityManager.Instance.DestroyClub();
    }

    public override bool OnKeyEvent(KeyEvent e)
    {
        if (e.keyType == KeyEventType.BackKey_Up || e.keyType == KeyEventType.GamepadButton0_Up)
        {
            CSceneMgr.Instance.UIEvent(ConstEHeader.EHTYPE.UI_GO_TO_SELECT_GAME_MODE, string.Empty);
            return true;
        }
        return base.OnKeyEvent(e);
    }
}
