using UnityEngine;

/// <summary>
/// Message box of the weekly PvP ranking reward: the rank the player ended last week on and the
/// rewards that rank earns (PVPStreakInfoManager's ranking rewards of last week).
/// </summary>
public class UI_PVPRankReward : UI_MessageBoxOK
{
    public UI_PVPRankReward(GuiControl parent, int iBeforeRank)
        : base(MakeText(iBeforeRank), ConstEHeader.EHTYPE.fn_listDestroy)
    {
    }

    public static string MakeText(int iBeforeRank)
    {
        string strText = string.Format(Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_207"), iBeforeRank);
        VersusRankingReward kReward = Singleton<PVPStreakInfoManager>.Instance.GetRankingReward(iBeforeRank, VersusRankingReward.eRewardCondition.REWARD_CONDITON_LAST_WEEK);
        if (kReward != null)
            foreach (VersusReward kItem in kReward.RewardItem)
                strText += string.Format("\n{0} x{1}", kItem.Type, kItem.RewardCount);
        return strText;
    }
}
