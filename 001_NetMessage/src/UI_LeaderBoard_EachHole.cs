/*
 * Shows the hole before the one the engine is playing now. The result is looked up once, at
 * construction, and the board draws nothing if the history has none. Rows are drawn in the order
 * the result holds them.
 */
using UnityEngine;

/// <summary>
/// The previous hole's result on the loading screen of a multiplayer round: places, strokes and
/// totals after that hole.
/// </summary>
public class UI_LeaderBoard_EachHole : GuiControl
{
	private HoleResult mHoleResult;

	public UI_LeaderBoard_EachHole(GuiControl parent, TextureMgr.AlignOPT alignOpt, float marginx, float marginy)
	{
		Init(parent, TextureMgr.AdjRect(parent.ControlRt, alignOpt, marginx, marginy, 600f, 300f));
		// Results recorded after construction are not picked up.
		mHoleResult = Singleton<GameHistoryManager>.Instance.GetHoleResult(Singleton<GameHistoryManager>.Instance.GetPrevHole(CEngine.Instance.m_nHoleNumber));
	}

	public override void Draw(Material mat)
	{
		if (mHoleResult == null)
			return;

		float scale = TextureMgr.Instance.SCALE;
		float y = mRect.y + 20f * scale;
		TextureMgr.Instance.DrawFont("font20", mRect.center.x, y, mHoleResult.m_iHole + Singleton<LocalizedMgr>.Instance.GetLocalText("strkey_H"), gs.gsColor.Gold, TextureMgr.AlignOPT.CENTER_MID);
		foreach (HoleResultData row in mHoleResult.m_lstRankResult)
		{
			y += 36f * scale;
			// The place comes from the row's holeResult field, not from its position in the list.
			TextureMgr.Instance.DrawFont("font20", mRect.x + 20f * scale, y, row.holeResult + ". " + row.loginId, Color.white, TextureMgr.AlignOPT.LEFT_MID);
			// Strokes on that hole, then the total score.
			TextureMgr.Instance.DrawFont("font20", mRect.xMax - 20f * scale, y, row.shot + " / " + row.shTotalScore, Color.white, TextureMgr.AlignOPT.RIGHT_MID);
		}

		base.Draw(mat);
	}
}
