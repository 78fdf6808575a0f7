/*
 * Both classes read one XML element into a PvP reward row: an ID, a threshold (win streak or
 * cumulative play count) and up to two rewards from the numbered attributes RewardType_n, ItemID_n
 * and RewardCount_n, where n is 1 or 2. Each reward type is uppercased and mapped by
 * PVPStreakInfoManager.ParseItemType. Slots that map to NONE are skipped, so RewardItem holds zero
 * to two entries. Parse returns false on a null node or on any exception, and true otherwise.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using UnityEngine;

/// <summary>
/// 승리보상
/// </summary>
public class VersusWinReward
{
    /// <summary>
    /// Bounds the slot loop; pass i reads the attributes suffixed with i+1.
    /// </summary>
    private const int MAX_REWARD = 2;
    public int ID;
    public int WinningStreak; // 연승
    public List<VersusReward> RewardItem = new List<VersusReward>(); //보상1, 2
	
	///<summary>
	///초기화 함수
	///</summary>
	public VersusWinReward()
	{
	}
	
	///<summary>
	///XML 로드 
	///</summary>
	public bool Parse(XmlNode xn)
	{
        if (xn == null) return false;

        // A node that is not an element gives null here, so the first GetAttribute call throws and
        // Parse returns false.
        XmlElement xe = xn as XmlElement;
        try
        {
            // A missing or non-numeric attribute makes TryParse store 0 instead of failing.
            int.TryParse(xe.GetAttribute("nID"), out ID);
            int.TryParse(xe.GetAttribute("nWinningStreak"), out WinningStreak);
            for( int i = 0; i < MAX_REWARD; ++i)
            {
                string rewardType = xe.GetAttribute(string.Format("RewardType_{0}", i+1)).ToUpper();
                NetMessage.eATTACH_ITEM_TYPE attachType = PVPStreakInfoManager.ParseItemType(rewardType);
                if (attachType == NetMessage.eATTACH_ITEM_TYPE.NONE)
                    continue; //타입이 NONE이면 보상이 없으므로 무시

                int itemId = 0;
                int rewardCount = 0;
                int.TryParse(xe.GetAttribute(string.Format("ItemID_{0}", i+1)), out itemId);
                int.TryParse(xe.GetAttribute(string.Format("RewardCount_{0}", i+1)), out rewardCount);

                VersusReward versusReward = new VersusReward(attachType, itemId, rewardCount);
                // Entries are appended to the existing list, so calling Parse twice on one
                // instance accumulates rewards.
                RewardItem.Add (versusReward);
            }
        }
        catch (Exception )
        {
            // Values and rewards read before the exception stay set.
            return false;
        }
        return true;
	}
}

/// <summary>
/// 누적플레이 보상
/// </summary>
public class VersusCumulativePlayReward
{
    private const int MAX_REWARD = 2;
    public int ID;
    public int CumulativePlay; //누적횟수 // 1부터
    public List<VersusReward> RewardItem = new List<VersusReward>();//보상 2개
	
	///<summary>
	///초기화 함수
	///</summary>
	public VersusCumulativePlayReward()
	{
	}
	
	///<summary>
	///XML 로드 
	///</summary>
	public bool Parse(XmlNode xn)
	{
        if (xn == null) return false;

        XmlElement xe = xn as XmlElement;
        try
        {
            int.TryParse(xe.GetAttribute("nID"), out ID);
            int.TryParse(xe.GetAttribute("nCumulativePlay"), out CumulativePlay);


            // Uses the same slot rules as VersusWinReward.Parse; for example, RewardType_1 mapping
            // to NONE with a valid RewardType_2 yields one entry.
            for( int i = 0; i < MAX_REWARD; ++i)
            {
                string rewardType = xe.GetAttribute(string.Format("RewardType_{0}", i+1)).ToUpper();
                NetMessage.eATTACH_ITEM_TYPE attachType = PVPStreakInfoManager.ParseItemType(rewardType);
                if (attachType == NetMessage.eATTACH_ITEM_TYPE.NONE)
                    continue; //타입이 NONE이면 보상이 없으므로 무시

                int itemId = 0;
                int rewardCount = 0;
                int.TryParse(xe.GetAttribute(string.Format("ItemID_{0}", i+1)), out itemId);
                int.TryParse(xe.GetAttribute(string.Format("RewardCount_{0}", i+1)), out rewardCount);

                VersusReward versusReward = new VersusReward(attachType, itemId, rewardCount);
                RewardItem.Add (versusReward);
            }
        }
        catch (Exception )
        {
            return false;
        }
        return true;
    }
}
