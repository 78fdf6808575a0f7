/*
 * Plain data holders for the play bonus screens. BonusInfo pairs a group and category with an hour
 * count. PlayBonusDataInfo carries one reward slot, which the new-comer, time and daily variants
 * extend. PlayTimeBonusStatusData holds each track's group index, start or receive time, and
 * received count.
 */
using UnityEngine;

public class BonusInfo
{
    public int m_nGroupIndex;
    public string m_strCategory;
    public int m_nGetAbleHourCount;
}

public class PlayBonusDataInfo
{
    public int m_nGroupIndex;
    public int m_nIndex;
    public int m_nRewardValue;
    public int m_nRewardCount;
    public NetMessage.eQUEST_REWARD m_eRewardType;
    public bool m_bSpecialItem;
    /// <summary>
    /// NewComerPlayBonusNode compares this day number with the track's received count to mark a
    /// slot as received, today or upcoming.
    /// </summary>
    public int m_nDay;
}

public class NewComerBonusInfo : PlayBonusDataInfo
{
    /// <summary>
    /// Decides which track an entry belongs to when NewComerPlayBonus filters the list.
    /// </summary>
    public bool m_bComebackReward;
}

public class TimeBonusInfo : PlayBonusDataInfo
{
    public eTIME_BONUS_REWARD_STATE m_eRewardState;
    public int m_nTimeCount;
    public int m_nNodeOrder;
}

public class DailyBonusInfo : PlayBonusDataInfo
{
    public eTIME_BONUS_REWARD_STATE m_eRewardState;
    public bool m_bEvent;
    public bool m_bReceived;
}

public class PlayTimeBonusStatusData
{
    public NetMessage.DBTIMESTAMP m_DailyRecvTime;
    public int m_nDailyGroupIndex;
    public byte m_btDailyRecvCount;
    public int m_nTimeBonusGroupIndex;
    public byte m_btTimeBonusRecvCount;
    public NetMessage.DBTIMESTAMP m_ComebackStartTime;
    /// <summary>
    /// A non-zero comeback group makes NewComerPlayBonus use the comeback track, even when a first
    /// group is also set.
    /// </summary>
    public int m_nComebackGroupIndex;
    public byte m_btComebackRecvCount;
    public NetMessage.DBTIMESTAMP m_FirstStartTime;
    public int m_nFirstGroupIndex;
    /// <summary>
    /// A group index of 0 means the track is not active.
    /// </summary>
    public byte m_btFirstRecvCount;
    public int m_nLastTimeBonusRewardIndex;
}
