/*
 * Shows a 600 by 120 dark strip with two room players' names and the hole standing between them.
 * Each Draw takes the first two players from the room player enumerator and draws anything only
 * when it finds exactly two: the left name, the standing in orange, and the right name. Instance
 * points at the board built last. When closeOnTouch is set, a touch release destroys the board.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The standing of a one-to-one match play round (holes up or down) of the two players.
/// </summary>
public class UI_MatchLeaderBoard : GuiControl
{
	public static UI_MatchLeaderBoard Instance = null;

	private bool mCloseOnTouch;

	public UI_MatchLeaderBoard(GuiControl parent, TextureMgr.AlignOPT alignOpt, float marginx, float marginy, bool closeOnTouch)
	{
		mCloseOnTouch = closeOnTouch;
		mUseGesture = closeOnTouch;
		Init(parent, TextureMgr.AdjRect(parent.ControlRt, alignOpt, marginx, marginy, 600f, 120f));
		Instance = this;
	}

	/// <summary>
	/// How many holes the player leads by: "2UP", "AS" when even, "1DN".
	/// </summary>
	public static string ConvertMatchScore(int score)
	{
		// For example, 2 gives "2UP", -1 gives "1DN" and 0 gives "AS".
		if (score > 0)
			return score + "UP";
		if (score < 0)
			return (-score) + "DN";
		return "AS";
	}

	public override bool onTouchUp_1(Vector2 position)
	{
		// The touch is consumed whether or not the board closes.
		if (mCloseOnTouch)
			Destroy(false);
		return true;
	}

	public override void onDestroy()
	{
		base.onDestroy();
		// Instance is cleared only if it still points here, so a newer board keeps its reference.
		if (Instance == this)
			Instance = null;
	}

	public override void Draw(Material mat)
	{
		float scale = TextureMgr.Instance.SCALE;
		TextureMgr.Instance.DrawSolidRect(mRect, gs.gsColor.FadeBlack);

		List<CPlayer> players = new List<CPlayer>();
		IDictionaryEnumerator kEnum = CPlayerManager.GetRoomPlayerEnumerator();
		// The enumeration order decides which player is drawn left and which right; entries after
		// the second are never read.
		while (kEnum.MoveNext() && players.Count < 2)
			players.Add((CPlayer)kEnum.Entry.Value);

		if (players.Count == 2)
		{
			// The second player's total minus the first's; totals 5 and 7 give 2, drawn as "2UP".
			int lead = players[1].GetTotalScore() - players[0].GetTotalScore();
			TextureMgr.Instance.DrawFont("font30", mRect.x + 20f * scale, mRect.center.y, players[0].GetPlayerName(), Color.white, TextureMgr.AlignOPT.LEFT_MID);
			TextureMgr.Instance.DrawFont("font30", mRect.center.x, mRect.center.y, ConvertMatchScore(lead), gs.gsColor.Orange, TextureMgr.AlignOPT.CENTER_MID);
			TextureMgr.Instance.DrawFont("font30", mRect.xMax - 20f * scale, mRect.center.y, players[1].GetPlayerName(), Color.white, TextureMgr.AlignOPT.RIGHT_MID);
		}

		base.Draw(mat);
	}
}
