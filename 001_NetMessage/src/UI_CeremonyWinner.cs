/*
 * Draws the winner's banner: a faded black bar with the country flag, the winner's name in gold
 * and the score at the right edge. Subclasses can change the score text by overriding
 * GetScoreText.
 */
using UnityEngine;

/// <summary>
/// The winner's banner over the hole-out ceremony: flag, name and score of the round's winner.
/// </summary>
public class UI_CeremonyWinner : GuiControl
{
	protected string mLoginId;
	protected long mHubUniqueId;
	protected string mNationCode;
	protected int mScore;
	protected TexInfo mFlag;

	public UI_CeremonyWinner(GuiControl parent, string loginId, long hubUniqueId, string nationCode, int score)
	{
		mLoginId = loginId;
		mHubUniqueId = hubUniqueId;
		mNationCode = nationCode;
		mScore = score;
		mFlag = TaiManager.Instance.GetCountryFlag(nationCode);

		// The banner is 600 by 120, centred horizontally and 60 above the parent's bottom.
		Init(parent, TextureMgr.AdjRect(parent.ControlRt, TextureMgr.AlignOPT.CENTER_BOT, 0f, 60f, 600f, 120f));
	}

	protected virtual string GetScoreText()
	{
		if (Singleton<RoomManager>.Instance.IsLongPuttingOrNearPinRule())
			return Singleton<SpecialGameRule>.Instance.ScoreToText(mScore, Singleton<RoomManager>.Instance.m_eCurrentInGameRule);
		// Under the long-putting or near-pin rules, SpecialGameRule formats the score. Otherwise 0
		// shows as "E", 2 as "+2" and -3 as "-3".
		return mScore == 0 ? "E" : (mScore > 0 ? "+" + mScore : mScore.ToString());
	}

	public override void Draw(Material mat)
	{
		float scale = TextureMgr.Instance.SCALE;
		TextureMgr.Instance.DrawSolidRect(mRect, gs.gsColor.FadeBlack);
		if (mFlag != null)
			TextureMgr.Instance.DrawInfo(mFlag, new Vector2(mRect.x + 50f * scale, mRect.center.y), Vector2.one, Color.white, TextureMgr.AlignOPT.CENTER_MID);
		TextureMgr.Instance.DrawFont("font30", mRect.x + 100f * scale, mRect.center.y, mLoginId, gs.gsColor.Gold, TextureMgr.AlignOPT.LEFT_MID);
		TextureMgr.Instance.DrawFont("font30", mRect.xMax - 20f * scale, mRect.center.y, GetScoreText(), Color.white, TextureMgr.AlignOPT.RIGHT_MID);

		base.Draw(mat);
	}
}
