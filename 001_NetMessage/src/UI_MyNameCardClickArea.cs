/*
 * A tap area of the given width and height, anchored at the top-right corner of the in-game main
 * screen, that opens a match summary when tapped. The summary opens only outside free rounding,
 * when the hole is at tee start or the local player has a gallery entry in the current game, and
 * only while the name card list is closed. Gamble matches open nothing, long-putting and near-pin
 * rules push their own score board, and every other mode rebuilds the leaderboard. Each tap is
 * consumed, but key events pass through.
 */
using UnityEngine;

public class UI_MyNameCardClickArea : GuiControl
{
	private UI_InGameMain m_pUIGameMain = null;

	public UI_MyNameCardClickArea(GuiControl ingamemain, float w, float h)
	{
		OriginalInfo orgInfo = TextureMgr.AdjRect(ingamemain.ControlRt, TextureMgr.AlignOPT.RIGHT_TOP, 0f, 0f, w, h);
		Init(ingamemain, orgInfo);

		// The parent must be a UI_InGameMain, because onTap_1 calls the name card list check
		// through this reference.
		m_pUIGameMain = ingamemain as UI_InGameMain;
	}

    public override bool onTap_1(Vector2 position)
    {
		// 명함
		bool bCouch = Singleton<RealRoomManager>.Instance.CurGameType != null && Singleton<RealRoomManager>.Instance.GetGalleryByLoginId(Singleton<RoomManager>.Instance.MyPlayer.LoginID) != null;
		if ( Singleton<RoomManager>.Instance.IsFreeRounding() == false && ( CEngine.Instance.IsHoleTeeStart() || bCouch ) )
		{
			if ( false == m_pUIGameMain.IsNameCardListOn() )
			{
				if (Singleton<RoomManager>.Instance.IsGambleMatchMode())
				{
					return true;
				}

				if (Singleton<RoomManager>.Instance.IsLongPuttingOrNearPinRule())
				{
					Singleton<SpecialGameRule>.Instance.m_CurrentLongPuttingScoreBoard = UIManager.Instance.Push<SpecialGameRuleScoreBoard>("Custom_Match/Custom_longputting/Custom_long_pause", false, false);
					// Init runs only when Push returned a board.
					if (Singleton<SpecialGameRule>.Instance.m_CurrentLongPuttingScoreBoard != null)
					{
						Singleton<SpecialGameRule>.Instance.m_CurrentLongPuttingScoreBoard.Init(false);
					}
					
					return true;
				}

				if(UI_LeaderBoard.Instance != null)
				{
					// The old leaderboard is destroyed before it is replaced, so the static
					// Instance refers to only one live board.
					UI_LeaderBoard.Instance.Destroy(false);
					UI_LeaderBoard.Instance = new UI_LeaderBoard(mParentControl, false,false);
				}
				else
				{
					UI_LeaderBoard.Instance = new UI_LeaderBoard(mParentControl,false,false);
				}

				return true;
			}
		}
		return true;
    }

	public override bool OnKeyEvent(KeyEvent e)
	{
		return false;
	}
}
