using UnityEngine;

/// <summary>
/// Old GUI popup of the sponsorship reward: the sponsee the player supported and the reward it
/// brought (a gs.eREWARD_TYPE, its item or amount, and the count); OK closes it.
/// </summary>
public class UI_SupportSystemResult : UI_MessageBoxOK
{
    private TexInfo mRewardImg;
    private string mRewardCount;

    public UI_SupportSystemResult(NetMessage.sGAME_ANS_SPONSORSHIP_REWARDINFO info)
        : this(CUtilPlugin.Instance.MakeString(info.sponsee.loginId), info.rewardType, info.rewardValue, info.rewardCount)
    {
    }

    protected UI_SupportSystemResult(string msg, byte rewardType, int rewardValue, int rewardCount)
        : base(msg, ConstEHeader.EHTYPE.EH_NULL)
    {
        mRewardImg = GetRewardImg((gs.eREWARD_TYPE)rewardType, rewardValue);
        mRewardCount = "x" + rewardCount;
    }

    /// <summary>
    /// The picture of a reward: the item's own for items, else the result popup's money picture.
    /// </summary>
    private static TexInfo GetRewardImg(gs.eREWARD_TYPE type, int value)
    {
        switch (type)
        {
            case gs.eREWARD_TYPE.REWARD_ITEM:
            case gs.eREWARD_TYPE.REWARD_FASHION:
            case gs.eREWARD_TYPE.REWARD_PACKAGE:
                return TaiManager.Instance.GetInfo(gs.gsString.GetItemTextureName(value));
            case gs.eREWARD_TYPE.REWARD_EXP: return TaiManager.Instance.GetInfo("ios_img_popup_result_exp");
            case gs.eREWARD_TYPE.REWARD_COIN: return TaiManager.Instance.GetInfo("ios_img_popup_result_coin");
            case gs.eREWARD_TYPE.REWARD_GP: return TaiManager.Instance.GetInfo("ios_img_popup_result_gp");
            case gs.eREWARD_TYPE.REWARD_DRINK: return TaiManager.Instance.GetInfo("ios_img_popup_result_drink");
        }
        return null;
    }

    public override void Draw(Material mat)
    {
        base.Draw(mat);
        if (mRewardImg != null)
            TextureMgr.Instance.DrawInfo(mRewardImg, new Vector2(mRect.center.x - 30f * SCALE, mRect.center.y + 20f * SCALE), TextureMgr.AlignOPT.CENTER_MID);
        TextureMgr.Instance.DrawFont("font20OutLine", mRect.center.x + 20f * SCALE, mRect.center.y + 20f * SCALE, mRewardCount, Color.white, TextureMgr.AlignOPT.LEFT_MID);
    }
}
