/*
 * Shows the two team scores on a background image and hides itself while the game UI is off or the
 * gauge runs. The constructor takes starting totals from the team match manager, but Draw replaces
 * both each frame with the room manager's scores, so what is drawn always comes from the room
 * manager.
 */
using gs;
using UnityEngine;
using UnityEngine.UI;

public class UI_TeamScoreBoard : GuiControl
{
	public UI_TeamScoreBoard(GuiControl parent, TextureMgr.AlignOPT alignOpt, float marginX, float marginY)
	{
		// texTeamScoreBG is a field initializer and is set before the constructor body runs, so
		// its size can be used here.
		OriginalInfo originalInfo = TextureMgr.AdjRect(parent, alignOpt, marginX, marginY, (float)this.texTeamScoreBG.Width, (float)this.texTeamScoreBG.Height);
		base.Init(parent, originalInfo);
		this.teamScoreA = Singleton<TeamMatchManager>.Instance.GetTeamTotalScore(NetMessage.eSLOT_TEAM.SLOT_TEAM_A);
		this.teamScoreB = Singleton<TeamMatchManager>.Instance.GetTeamTotalScore(NetMessage.eSLOT_TEAM.SLOT_TEAM_B);
	}

	public override void Update(int timeElapsed)
	{
		base.Update(timeElapsed);
		// The same visibility rule as the mulligan button: a current player, the game UI on, and
		// no gauge running.
		bool showUI = CPlayerManager.CurPlayerInstance() && CPlayerManager.CurPlayerInstance().IsShowGameUI() && !CEngine.Instance.IsGaugeRunState();
		if (this.mIsShow && !showUI)
		{
			this.Hide();
		}
		else if (!this.mIsShow && showUI)
		{
			this.Show();
		}
	}

	public override void Draw(Material mat)
	{
		base.Draw(mat);
		// Read every frame, replacing the totals taken in the constructor.
		this.teamScoreA = Singleton<RoomManager>.Instance.GetTeamScore(NetMessage.eSLOT_TEAM.SLOT_TEAM_A);
		this.teamScoreB = Singleton<RoomManager>.Instance.GetTeamScore(NetMessage.eSLOT_TEAM.SLOT_TEAM_B);
		float scale = TextureMgr.Instance.SCALE;
		TextureMgr.Instance.DrawInfo(this.texTeamScoreBG, this.mRect.center, new Vector2(1f, 1f), Color.white, TextureMgr.AlignOPT.CENTER_MID);
		// Each score is drawn twice, black one unit right and down of white, giving a shadow; team
		// A sits left of centre and team B right.
		TextureMgr.Instance.DrawFont("font30", this.mRect.center.x + -35f * scale, this.mRect.center.y + -3f * scale, this.teamScoreA.ToString(), Color.black, TextureMgr.AlignOPT.CENTER_MID, 0, 1f, true, -1, true, false, NetMessage.eLANGUAGE_CODE.eLANGUAGE_CODE_CHINESE);
		TextureMgr.Instance.DrawFont("font30", this.mRect.center.x + -36f * scale, this.mRect.center.y + -4f * scale, this.teamScoreA.ToString(), Color.white, TextureMgr.AlignOPT.CENTER_MID, 0, 1f, true, -1, true, false, NetMessage.eLANGUAGE_CODE.eLANGUAGE_CODE_CHINESE);
		TextureMgr.Instance.DrawFont("font30", this.mRect.center.x + 37f * scale, this.mRect.center.y + -3f * scale, this.teamScoreB.ToString(), Color.black, TextureMgr.AlignOPT.CENTER_MID, 0, 1f, true, -1, true, false, NetMessage.eLANGUAGE_CODE.eLANGUAGE_CODE_CHINESE);
		TextureMgr.Instance.DrawFont("font30", this.mRect.center.x + 36f * scale, this.mRect.center.y + -4f * scale, this.teamScoreB.ToString(), Color.white, TextureMgr.AlignOPT.CENTER_MID, 0, 1f, true, -1, true, false, NetMessage.eLANGUAGE_CODE.eLANGUAGE_CODE_CHINESE);
	}

	private int teamScoreA;

	private int teamScoreB;

	private TexInfo texTeamScoreBG = TaiManager.Instance.GetInfo("ios_tm_user_list_top");
}
