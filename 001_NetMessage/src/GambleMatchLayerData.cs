/*
 * Holds one layer of gamble-match data: an index and a set of round entries keyed by each round's
 * own Index, with duplicate adds rejected and lookups of missing rounds logged. GetAvtiveConCnt
 * counts the rounds the local player can currently enter. It reads the player's grade and level
 * from RoomManager and the country check from GambleMatchManager, so its result follows that
 * global state and can change between calls.
 */
using System;
using System.Collections.Generic;
using gs;

public class GambleMatchLayerData
{
    int m_iIndex;       // 라운드(첫 페이지로 보여질 붉은 박스)
    Dictionary<int, GambleMatchRoundData> m_dicGambleMatchRoundDatas;       // 칸
    public bool isActive = true;

    public GambleMatchLayerData()
    {
        m_iIndex = 0;
        m_dicGambleMatchRoundDatas = new Dictionary<int, GambleMatchRoundData>();
        m_dicGambleMatchRoundDatas.Clear();
    }

    public GambleMatchLayerData(int index, bool active)
    {
        m_iIndex = index;
        m_dicGambleMatchRoundDatas = new Dictionary<int, GambleMatchRoundData>();
        m_dicGambleMatchRoundDatas.Clear();
        isActive = active;
    }

    public int Index
    {
        get { return m_iIndex; }
    }

    public Dictionary<int, GambleMatchRoundData> GambleMatchRoundDatas
    {
        get { return m_dicGambleMatchRoundDatas; }
    }

    public bool AddGambleMatchRoundData(GambleMatchRoundData data)
    {
        // Keys come from data.Index, so two rounds with the same Index cannot coexist; the second
        // is logged and refused with false rather than replacing the first, and a null data throws
        // here.
        if (m_dicGambleMatchRoundDatas.ContainsKey(data.Index))
        {
            Singleton<LogManager>.Instance.LogError("AddGamblesMatchRoundData Error] data is duplicated! index = " + data.Index);
            return false;
        }

        m_dicGambleMatchRoundDatas.Add(data.Index, data);
        return true;
    }

    public GambleMatchRoundData GetGambleMatchRoundData(int index)
    {
        if (!m_dicGambleMatchRoundDatas.ContainsKey(index))
        {
            Singleton<LogManager>.Instance.LogError("GetGambleMatchRoundData Error] index is invalid! index = " + index);
            // An unknown index is logged and gives null, so callers must check the result.
            return null;
        }

        return m_dicGambleMatchRoundDatas[index];
    }

    public int GetAvtiveConCnt
    {
        get
        {
            if (m_dicGambleMatchRoundDatas == null || m_dicGambleMatchRoundDatas.Count <= 0)
            {
                return 0;
            }

            Dictionary<int, GambleMatchRoundData>.Enumerator it = m_dicGambleMatchRoundDatas.GetEnumerator();
            int count = 0;
            while (it.MoveNext())
            {
                GambleMatchRoundData round = it.Current.Value;
                if (round == null)
                {
                    continue;
                }

                if (!round.isActive)
                {
                    continue;
                }

                // A round is skipped when the player's grade or level is above its maximum, and
                // equal values still count: a round with mMaxLevel 20 counts for a level-20 player
                // but not for a level-21 one.
                if (round.mMaxGrade < Singleton<RoomManager>.Instance.MyPlayer.m_MyInfo.grade
                    || round.mMaxLevel < Singleton<RoomManager>.Instance.MyPlayer.m_MyInfo.level)
                {
                    continue;
                }

                // When the country check passes, only rounds flagged Gamble_Possible count;
                // otherwise only unflagged rounds count, so the flag must match the country result
                // for an active round to be counted.
                if (Singleton<GambleMatchManager>.Instance.CheckPossibleCountry())
                {
                    if (round.Gamble_Possible)
                    {
                        count += 1;
                    }
                }
                else
                {
                    if (!round.Gamble_Possible)
                    {
                        count += 1;
                    }

                }

            }
            return count;
        }
    }
}
