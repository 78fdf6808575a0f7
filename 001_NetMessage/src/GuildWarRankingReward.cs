/*
 * Holds one guild war ranking reward row: the inclusive rank band it covers, up to three typed
 * reward slots and an optional emblem reward. Callers match a rank to a row, then read the row's
 * trophy or count its rewards for layout.
 */
using NetMessage;
using gs;


public class GuildWarRankingReward {
    /// <summary>
    /// 보상 ID
    /// </summary>
    public int m_iID;
    /// <summary>
    /// 보상 랭크구간 타입 (1:MAX등급/2:MAX제외 전등급)
    /// </summary>
    public int m_iType;
    /// <summary>
    /// 보상 랭크구간 최소값
    /// </summary>
    public int m_iMinRank;
    /// <summary>
    /// 보상 랭크구간 최대값
    /// </summary>
    public int m_iMaxRank;

    public eGUILDWAR_REWARD_TYPE m_eRewardType1 = eGUILDWAR_REWARD_TYPE.REWARD_TYPE_NONE;
    public int m_iRewardValue1;
    public int m_iRewardCount1;

    public eGUILDWAR_REWARD_TYPE m_eRewardType2 = eGUILDWAR_REWARD_TYPE.REWARD_TYPE_NONE;
    public int m_iRewardValue2;
    public int m_iRewardCount2;

    public eGUILDWAR_REWARD_TYPE m_eRewardType3 = eGUILDWAR_REWARD_TYPE.REWARD_TYPE_NONE;
    public int m_iRewardValue3;
    public int m_iRewardCount3;

    public int m_nEmblemRewardID;

    /// <summary>
    /// 받을 수 있는 등수 인지 확인
    /// </summary>
    /// <param name="iRank"></param>
    /// <returns></returns>
    public bool IsEnableRank(int iRank) {
        // Both bounds are inclusive: with min 4 and max 10, ranks 4 and 10 match and 11 does not.
        return (iRank <= m_iMaxRank && iRank >= m_iMinRank);
    }

    /// <summary>
    /// Checks slots 1, 2 and 3 in that order and returns the value of the first trophy slot, or -1
    /// when no slot holds a trophy.
    /// </summary>
    public int IsHaveTrophy() {        
        if (m_eRewardType1 == eGUILDWAR_REWARD_TYPE.REWARD_TYPE_TROPHY) {
            return m_iRewardValue1;
        }

        if (m_eRewardType2 == eGUILDWAR_REWARD_TYPE.REWARD_TYPE_TROPHY) {
            return m_iRewardValue2;
        }

        if (m_eRewardType3 == eGUILDWAR_REWARD_TYPE.REWARD_TYPE_TROPHY){
            return m_iRewardValue3;
        }

        return -1;
    }

    /// <summary>
    /// Counts slots whose type is neither NONE nor MAX, plus one when the emblem ID is positive;
    /// two item slots and an emblem give 3.
    /// </summary>
    public int GetRewardCount() {
        int iReturn = 0;
        if (m_eRewardType1 != eGUILDWAR_REWARD_TYPE.REWARD_TYPE_NONE && m_eRewardType1 != eGUILDWAR_REWARD_TYPE.REWARD_TYPE_MAX) {
            iReturn++;
        }

        if (m_eRewardType2 != eGUILDWAR_REWARD_TYPE.REWARD_TYPE_NONE && m_eRewardType2 != eGUILDWAR_REWARD_TYPE.REWARD_TYPE_MAX) {
            iReturn++;
        }

        if (m_eRewardType3 != eGUILDWAR_REWARD_TYPE.REWARD_TYPE_NONE && m_eRewardType3 != eGUILDWAR_REWARD_TYPE.REWARD_TYPE_MAX) {
            iReturn++;
        }

        if (m_nEmblemRewardID > 0) {
            iReturn++;
        }
        return iReturn;
    }
}
