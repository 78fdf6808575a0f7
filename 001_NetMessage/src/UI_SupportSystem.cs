/*
 * A full-screen support panel. Its constructor resets the game state and adds the top menu with
 * the support tab selected. It then hides the avatar, destroys the club and asks the server for
 * the current sponsorship period. Refresh swaps in a new board, and the back key returns to the
 * lobby.
 */
using NetMessage;
using static ConstEHeader;
using UnityEngine;

public class UI_SupportSystem : GuiControl
{
	public UI_SupportSystem(GuiControl parent)
	{
        CEngine.Instance.GAMESTATE = ConstEHeader.eGAMESTATE.GAMESTATE_NONE;
        OriginalInfo trPanelRect;

        trPanelRect = TextureMgr.AdjRect(new Rect(0, 0, Screen.width, Screen.height));

        this.Init(parent, trPanelRect);

        new UI_WorldRankMenuTop(this, UI_WorldRankMainMenuTopBtnSet.eTap.SUPPORT);

        Singleton<OutGameEntityManager>.Instance.HideAvatar();
        Singleton<OutGameEntityManager>.Instance.DestroyClub();
        
        // 혹시 모르니까.. 열때 보정해준..
        Singleton<CNetwork>.Instance.GAME_REQ_SPONSORSHIP_GET_CURRENT_PERIOD();
	}

    public void Refresh()
    {
        // The old board is destroyed before a new one is created, so only one board is ever
        // present.
        UI_SupportSystemBoard board = FindControl<UI_SupportSystemBoard>();
        if (board != null)
        {
            board.Destroy(false);
        }
        new UI_SupportSystemBoard(this, TextureMgr.AlignOPT.CENTER_TOP, 60f, 86f, 130);
    }

    public override bool OnKeyEvent(KeyEvent e)
    {
        // The back key and gamepad button 0 are consumed here, and other keys return false.
        if (e.keyType == KeyEventType.BackKey_Up || e.keyType == KeyEventType.GamepadButton0_Up)
        {
            CSceneMgr.Instance.UIEvent(ConstEHeader.EHTYPE.GAME_LOBBY, string.Empty);
            return true;
        }
        return false;
    }
}
