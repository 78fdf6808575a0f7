using UnityEngine;

/// <summary>
/// The leaderboard of a match play round after its hole: the two players' match standing. A
/// touch goes on with the game.
/// </summary>
public class UI_LastHoleMatchLeaderBoard : UI_LeaderBoard
{
	public new static UI_LastHoleMatchLeaderBoard Instance = null;

	public UI_LastHoleMatchLeaderBoard()
		: base(GuiManager.Instance.Canvas, true, true)
	{
	}

	protected override void Close()
	{
		if (Instance == this)
			Instance = null;
		base.Close();
	}

	public override void Draw(Material mat)
	{
		base.Draw(mat);

		float scale = TextureMgr.Instance.SCALE;
		if (mRows.Count >= 2)
		{
			string standing = UI_MatchLeaderBoard.ConvertMatchScore(mRows[1].shTotalScore - mRows[0].shTotalScore);
			TextureMgr.Instance.DrawFont("font30", mRect.center.x, mRect.yMax - 60f * scale, mRows[0].loginId + " " + standing, gs.gsColor.Orange, TextureMgr.AlignOPT.CENTER_MID);
		}
	}
}
