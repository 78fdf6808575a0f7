/*
 * Keeps the round result, tournament index and login id given at creation. Each frame it draws
 * them on one dimmed bar 600 by 60 units, placed 80 units below the parent's top centre.
 */
using UnityEngine;
using NetMessage;

/// <summary>
/// Banner of a PvP tournament round's result over the result board: won or lost, and the round.
/// </summary>
public class UI_PVPTournamentResultBG : GuiControl
{
	private eHOLE_RESULT mResult;
	private int mTournamentIndex;
	private string mLoginId;

	public UI_PVPTournamentResultBG(GuiControl parent, eHOLE_RESULT result, int pvpTournamentIndex, string loginId)
	{
		mResult = result;
		mTournamentIndex = pvpTournamentIndex;
		mLoginId = loginId;
		Init(parent, TextureMgr.AdjRect(parent.ControlRt, TextureMgr.AlignOPT.CENTER_TOP, 0f, 80f, 600f, 60f));
	}

	public override void Draw(Material mat)
	{
		float scale = TextureMgr.Instance.SCALE;
		TextureMgr.Instance.DrawSolidRect(mRect, gs.gsColor.FadeBlack);
		// For example, a win at index 3 reads as the login id, the localized win text and #3, in
		// gold. Any result other than WINNER uses the lose text in white.
		TextureMgr.Instance.DrawFont("font30", mRect.center.x, mRect.center.y,
			string.Format("{0}  {1}  #{2}", mLoginId, Singleton<LocalizedMgr>.Instance.GetLocalText(mResult == eHOLE_RESULT.WINNER ? "strkey_WIN" : "strkey_LOSE"), mTournamentIndex),
			mResult == eHOLE_RESULT.WINNER ? gs.gsColor.Gold : Color.white, TextureMgr.AlignOPT.CENTER_MID);
		base.Draw(mat);
	}
}
