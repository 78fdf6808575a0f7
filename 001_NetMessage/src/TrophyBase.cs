/*
 * Works out, for one trophy the player may own, how many reward intervals have built up since the
 * last collection, whether its limited claim window is still open, and whether it is active for
 * the current player. Each query looks up the trophy's definition in TrophyMgr by id and measures
 * the time from TimeManager against the stored timestamps, so results change as time passes.
 * Callers that need several answers get each one from a fresh lookup. TrophyOrderComparer sorts
 * trophies by their definition's display position.
 */
using System;
using System.Collections.Generic;
using gs;
using NetMessage;
using UnityEngine;

public class TrophyBase
{
    /// <summary>
    /// Server record of this trophy: id, owned count and the timestamps that all timing below is
    /// measured from.
    /// </summary>
    public TROPHY_INFO mTrophyInfo;

    public TrophyBase(TROPHY_INFO info)
    {
        mTrophyInfo = info;
    }

    /// <summary>
    /// Start of the current accumulation period: intervals are counted from this time.
    /// </summary>
    public DateTime RewardTime
    {
        get
        {
            return Singleton<TimeManager>.Instance.SetTime(mTrophyInfo.recvRewardTime);
        }
    }

    /// <summary>
    /// Time of first gain: a limited trophy's claim window ends at this time plus the definition's
    /// mRewardTakeTime.
    /// </summary>
    public DateTime RewardTakeTime
    {
        get
        {
            return Singleton<TimeManager>.Instance.SetTime(mTrophyInfo.firstGainTime);
        }
    }

    public int GetWaitingTime()
    {
        TrophyXmlData data = Singleton<TrophyMgr>.Instance.GetData(mTrophyInfo.trophyId);
        if (data == null)
        {
            return 0;
        }
        // The interval depends on the owned count and is used below as minutes, so a value of 60
        // means one reward per hour.
        return data.GetWaitingTime(mTrophyInfo.trophyCount);
    }

    public bool IsLimited()
    {
        TrophyXmlData data = Singleton<TrophyMgr>.Instance.GetData(mTrophyInfo.trophyId);
        if (data == null)
        {
            return false;
        }
        // A positive mRewardTakeTime marks a limited trophy, while zero or TimeSpan.MinValue does
        // not.
        if (data.mRewardTakeTime > new TimeSpan())
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// True when rewards can be collected: the trophy is owned, any limited window is still open,
    /// and either at least one full waiting interval has elapsed or the accumulation cap is
    /// reached.
    /// </summary>
    public bool IsCompleted()
    {
        TrophyXmlData data = Singleton<TrophyMgr>.Instance.GetData(mTrophyInfo.trophyId);
        if (data == null)
        {
            return false;
        }
        if (mTrophyInfo.trophyCount == 0)
        {
            return false;
        }
        if (IsLimited() && IsRewardAvailable().TotalMilliseconds <= 0.0)
        {
            return false;
        }
        TimeSpan span = new TimeSpan(0, data.GetWaitingTime(mTrophyInfo.trophyCount), 0);
        TimeSpan span2 = Singleton<TimeManager>.Instance.GetCurrentTime() - RewardTime;
        // Example: a 60 minute interval and 150 minutes since RewardTime give 2.5, which is at
        // least one interval, so the trophy is complete.
        double num = span2.TotalMilliseconds / span.TotalMilliseconds;
        double num2 = span2.TotalMilliseconds % span.TotalMilliseconds;
        if (num >= 1.0 || CountAccumulate() >= data.MaxAccumulate)
        {
            return true;
        }
        return false;
    }

    public int CountAccumulate()
    {
        TrophyXmlData data = Singleton<TrophyMgr>.Instance.GetData(mTrophyInfo.trophyId);
        if (data == null)
        {
            return 0;
        }
        if (mTrophyInfo.trophyCount == 0)
        {
            return 0;
        }
        if (IsLimited() && IsRewardAvailable().TotalMilliseconds <= 0.0)
        {
            return 0;
        }
        TimeSpan span = new TimeSpan(0, data.GetWaitingTime(mTrophyInfo.trophyCount), 0);
        TimeSpan span2 = Singleton<TimeManager>.Instance.GetCurrentTime() - RewardTime;
        double num = span2.TotalMilliseconds / span.TotalMilliseconds;
        // The elapsed ratio is floored and then capped: a 60 minute interval and 150 minutes
        // elapsed give 2, and with MaxAccumulate 1 the result is 1.
        int num2 = Mathf.FloorToInt((float) num);
        if (num2 > data.MaxAccumulate)
        {
            return data.MaxAccumulate;
        }
        return num2;
    }

    /// <summary>
    /// Gives the time left until count intervals have passed since RewardTime; this is negative
    /// once they have passed.
    /// </summary>
    public TimeSpan GetRemainTime(int count)
    {
        TrophyXmlData data = Singleton<TrophyMgr>.Instance.GetData(mTrophyInfo.trophyId);
        if (data == null)
        {
            return TimeSpan.MaxValue;
        }
        if (IsLimited() && IsRewardAvailable().TotalMilliseconds <= 0.0)
        {
            return TimeSpan.MaxValue;
        }
        // Past the cap no more can build up, so zero is returned rather than a wait.
        if (data.MaxAccumulate < count)
        {
            return new TimeSpan(0, 0, 0);
        }
        // Example: a 60 minute interval, count 2 and 90 minutes elapsed give 120 - 90 = 30
        // minutes.
        TimeSpan span = new TimeSpan(0, data.GetWaitingTime(mTrophyInfo.trophyCount) * count, 0);
        TimeSpan span2 = Singleton<TimeManager>.Instance.GetCurrentTime() - RewardTime;
        return (span - span2);
    }

    public int CountRewardTotal()
    {
        int num = CountAccumulate();
        if (num == 0)
        {
            return 0;
        }
        TrophyXmlData data = Singleton<TrophyMgr>.Instance.GetData(mTrophyInfo.trophyId);
        if (data == null)
        {
            return 0;
        }
        // Example: 3 accumulated intervals with rewardCount1 of 10 give 30.
        return (data.rewardCount1 * num);
    }

    /// <summary>
    /// Returns the time left in the claim window; TimeSpan.MinValue means the window is closed or
    /// the trophy is inactive, and callers test for a result of zero or less.
    /// </summary>
    public TimeSpan IsRewardAvailable()
    {
        TrophyXmlData data = Singleton<TrophyMgr>.Instance.GetData(mTrophyInfo.trophyId);
        if (data == null)
        {
            return TimeSpan.MinValue;
        }
        if (!IsActive())
        {
            return TimeSpan.MinValue;
        }
        DateTime currentTime = Singleton<TimeManager>.Instance.GetCurrentTime();
        DateTime time = RewardTakeTime.Add(data.mRewardTakeTime);
        if (data.trophyType == TrophyXmlData.TrophyType.Renewal)
        {
            // Renewal trophies end at the server's rewardEndTime instead of first gain plus
            // mRewardTakeTime.
            time = Singleton<TimeManager>.Instance.SetTime(mTrophyInfo.rewardEndTime);
        }
        // A MinValue duration means no claim window, so the definition's overall end time is used;
        // this check runs after the Renewal override, so it takes precedence over it.
        if (data.mRewardTakeTime == TimeSpan.MinValue)
        {
            return (data.mLimitedEndTime - currentTime);
        }
        if (currentTime > time)
        {
            return TimeSpan.MinValue;
        }
        return (time - currentTime);
    }

    public bool IsAbleRenew()
    {
        TrophyXmlData data = Singleton<TrophyMgr>.Instance.GetData(mTrophyInfo.trophyId);
        // Renewal is refused for Repeat trophies, unowned ones, ones already at the accumulation
        // cap, and ones whose rewardEndTime is still in the future.
        if (data.trophyType == TrophyXmlData.TrophyType.Repeat)
        {
            return false;
        }
        if (mTrophyInfo.trophyCount == 0)
        {
            return false;
        }
        if (CountAccumulate() >= data.MaxAccumulate)
        {
            return false;
        }
        if (Singleton<TimeManager>.Instance.GetRemainTime(mTrophyInfo.rewardEndTime).TotalSeconds > 0.0)
        {
            return false;
        }
        return true;
    }

    public bool IsActive()
    {
        TrophyXmlData data = Singleton<TrophyMgr>.Instance.GetData(mTrophyInfo.trophyId);
        if (data == null)
        {
            return false;
        }
        DateTime currentTime = Singleton<TimeManager>.Instance.GetCurrentTime();
        // The active window includes its start and excludes its end; the player's level and grade
        // must also lie within the definition's inclusive ranges.
        if ((currentTime < data.mLimitedStartTime) || (currentTime >= data.mLimitedEndTime))
        {
            return false;
        }
        if (((Singleton<RoomManager>.Instance.MyPlayer.m_MyInfo.level < data.sLevel) || (Singleton<RoomManager>.Instance.MyPlayer.m_MyInfo.level > data.eLevel)) || ((Singleton<RoomManager>.Instance.MyPlayer.m_MyInfo.grade < data.sGrade) || (Singleton<RoomManager>.Instance.MyPlayer.m_MyInfo.grade > data.eGrade)))
        {
            return false;
        }
        if ((Singleton<TimeManager>.Instance.GetCurrentTime() < data.mLimitedStartTime) || (Singleton<TimeManager>.Instance.GetCurrentTime() > data.mLimitedEndTime))
        {
            return false;
        }
        return true;
    }
}

public class TrophyOrderComparer : IComparer<TrophyBase>
{
    public int Compare(TrophyBase a, TrophyBase b)
    {
        if (a == b)
        {
            return 0;
        }
        // Nulls sort after all trophies, and a trophy compared with itself gives 0.
        if (a == null)
        {
            return 1;
        }
        if (b == null)
        {
            return -1;
        }
        TrophyXmlData data = Singleton<TrophyMgr>.Instance.GetData(a.mTrophyInfo.trophyId);
        TrophyXmlData data2 = Singleton<TrophyMgr>.Instance.GetData(b.mTrophyInfo.trophyId);
        // Trophies sort by ascending locationTrophy from their definitions.
        if (data.locationTrophy > data2.locationTrophy)
        {
            return 1;
        }
        if (data.locationTrophy < data2.locationTrophy)
        {
            return -1;
        }
        return 0;
    }
}
