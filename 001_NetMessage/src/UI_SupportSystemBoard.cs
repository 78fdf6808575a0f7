using UnityEngine;

/// <summary>
/// Old GUI board of the support system (the world stars' sponsorship): the period now (waiting,
/// choosing a world star, watching the chosen one), the world star the player supports, and the
/// sponsorship ranking.
/// </summary>
public class UI_SupportSystemBoard : UI_RightBorder6
{
	public UI_SupportSystemBoard(GuiControl parent, TextureMgr.AlignOPT alignOpt, float marginx, float marginy, int loopCount)
		: base(parent, alignOpt, marginx, marginy, loopCount)
	{
	}

	public override void Draw(Material mat)
	{
		base.Draw(mat);

		float scale = TextureMgr.Instance.SCALE;
		SupportSystemManager mgr = Singleton<SupportSystemManager>.Instance;
		LocalizedMgr local = Singleton<LocalizedMgr>.Instance;
		float x = mRect.x + 40f * scale;
		float y = mRect.y + 40f * scale;

		TextureMgr.Instance.DrawFont("font30", x, y, local.GetLocalText("SUPPORT_PERIOD_" + mgr.CurState.ToString().ToUpper()), Color.white, TextureMgr.AlignOPT.LEFT_MID, 0, 0.9f);
		y += 50f * scale;

		NetMessage.WorldstarInfo sponsee = mgr.CurSelectSponsee;
		if (sponsee != null)
		{
			TextureMgr.Instance.DrawFont("font20", x, y, CUtilPlugin.Instance.MakeString(sponsee.loginId), gs.gsColor.Orange, TextureMgr.AlignOPT.LEFT_MID, 0, 0.9f);
			y += 40f * scale;
		}

		if (mgr.RankInfo == null || mgr.RankInfo.sponsorshipRanks == null)
			return;

		for (int i = 0; i < mgr.RankInfo.rankCount && i < mgr.RankInfo.sponsorshipRanks.Length; ++i)
		{
			NetMessage.SponsorshipRankingInfo rank = mgr.RankInfo.sponsorshipRanks[i];
			if (rank == null)
				continue;
			TextureMgr.Instance.DrawFont("font20", x, y, string.Format("{0}. {1}", rank.rank, CUtilPlugin.Instance.MakeString(rank.loginId)), Color.white, TextureMgr.AlignOPT.LEFT_MID, 0, 0.85f);
			y += 32f * scale;
		}
	}
}
