/*
 * Builds the leaderboard's rows once, at construction, from the game history's hole result or else
 * from the room's current players, then draws them ranked by total score. Release of a touch, the
 * back key or gamepad button 0 all end in Close. Close removes the board, clears Instance only
 * when it points at this board, and at a hole's end hands control back to SceneMainGame.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The leaderboard of the round: every player's place, total score and score on the hole. At a
/// hole's end (bHoleEnd) a touch goes on with the game; opened from the name card, a touch closes
/// it.
/// </summary>
public class UI_LeaderBoard : GuiControl
{
	public static UI_LeaderBoard Instance = null;

	private const float ROW_HEIGHT = 44f;

	protected bool mHoleEnd;
	protected bool mShowNext;
	protected List<HoleResultData> mRows = new List<HoleResultData>();

	public UI_LeaderBoard(GuiControl parent, bool bHoleEnd, bool bShowNext)
	{
		mHoleEnd = bHoleEnd;
		mShowNext = bShowNext;
		mUseGesture = true;

		// MakeRows is virtual and runs inside this base constructor, so an override runs before a
		// subclass's constructor body does.
		Init(parent, TextureMgr.AdjRect(parent.ControlRt, TextureMgr.AlignOPT.CENTER_MID, 0f, 0f, 700f, 480f));
		MakeRows();
	}

	/// <summary>
	/// The hole's result as the server sent it, else the players as they stand.
	/// </summary>
	protected virtual void MakeRows()
	{
		mRows.Clear();
		HoleResult holeResult = Singleton<GameHistoryManager>.Instance.GetHoleResult();
		if (holeResult != null && holeResult.m_lstRankResult.Count > 0)
		{
			// The result is ordered by total score before it is copied, so the rows keep that
			// order.
			holeResult.SortDatebyTotalScore();
			mRows.AddRange(holeResult.m_lstRankResult);
			return;
		}

		IDictionaryEnumerator kEnum = CPlayerManager.GetRoomPlayerEnumerator();
		while (kEnum.MoveNext())
		{
			CPlayer player = (CPlayer)kEnum.Entry.Value;
			HoleResultData data = new HoleResultData();
			data.loginId = player.GetPlayerName();
			// The casts are unchecked by default, so a score outside the short range or a shot
			// count above 255 wraps around.
			data.shTotalScore = (short)player.GetTotalScore();
			data.shot = (byte)player.GetShotCount();
			mRows.Add(data);
		}
		// Ascending order puts the lowest total (the best score) first, e.g. -2, 0, +3. List.Sort
		// is not stable, so players with equal totals may come in any order.
		mRows.Sort((a, b) => a.shTotalScore.CompareTo(b.shTotalScore));
	}

	protected static string ScoreText(int score)
	{
		// For example, 0 gives "E", 3 gives "+3" and -2 gives "-2".
		return score == 0 ? "E" : (score > 0 ? "+" + score : score.ToString());
	}

	public override bool onTap_1(Vector2 position)
	{
		// The tap is taken so it reaches nothing beneath the board; the board closes on the
		// touch's release instead.
		return true;
	}

	public override bool onTouchUp_1(Vector2 position)
	{
		Close();
		return true;
	}

	public override bool OnKeyEvent(KeyEvent e)
	{
		if (e.keyType == KeyEventType.BackKey_Up || e.keyType == KeyEventType.GamepadButton0_Up)
		{
			Close();
			return true;
		}
		return false;
	}

	protected virtual void Close()
	{
		Destroy(false);
		if (Instance == this)
			Instance = null;

		// Only a board opened at a hole's end moves the game on; one opened from the name card
		// just closes.
		if (mHoleEnd)
		{
			SceneMainGame scene = CSceneMgr.Instance.CurrentScene as SceneMainGame;
			if (scene != null)
				scene.AfterLeaderBoard();
		}
	}

	public override void Draw(Material mat)
	{
		float scale = TextureMgr.Instance.SCALE;
		TextureMgr.Instance.DrawSolidRect(mRect, gs.gsColor.CaptureBlack);
		TextureMgr.Instance.DrawFont("font30", mRect.center.x, mRect.y + 30f * scale,
			string.Format(Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_LEADERBOARD", true), CTerrain.Instance().GetHoleNumber()),
			gs.gsColor.Gold, TextureMgr.AlignOPT.CENTER_MID);

		float y = mRect.y + 80f * scale;
		for (int i = 0; i < mRows.Count; i++)
		{
			HoleResultData row = mRows[i];
			// The local player's own row, matched by login id, is drawn in lemon; all other rows
			// are white.
			Color color = row.loginId == Singleton<RoomManager>.Instance.MyPlayer.LoginID ? gs.gsColor.Lemon : Color.white;
			TextureMgr.Instance.DrawFont("font20", mRect.x + 40f * scale, y, (i + 1).ToString(), color, TextureMgr.AlignOPT.CENTER_MID);
			TextureMgr.Instance.DrawFont("font20", mRect.x + 80f * scale, y, row.loginId, color, TextureMgr.AlignOPT.LEFT_MID);
			TextureMgr.Instance.DrawFont("font20", mRect.xMax - 200f * scale, y, row.shot.ToString(), color, TextureMgr.AlignOPT.CENTER_MID);
			TextureMgr.Instance.DrawFont("font20", mRect.xMax - 80f * scale, y, ScoreText(row.shTotalScore), color, TextureMgr.AlignOPT.CENTER_MID);
			// Rows start 80 scaled units below the top and are 44 scaled units apart: the third
			// row sits at 80 + 2 × 44 = 168.
			y += ROW_HEIGHT * scale;
		}

		if (mShowNext)
			TextureMgr.Instance.DrawFont("font20", mRect.center.x, mRect.yMax - 24f * scale,
				Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_NEXT", true), Color.white, TextureMgr.AlignOPT.CENTER_MID);

		// The base is drawn last, so child controls appear over the board.
		base.Draw(mat);
	}
}
