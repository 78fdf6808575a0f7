/*
 * Builds the skins-match list from GambleMatchManager's rounds, adding one cell for each round
 * that passes every filter.
 */
using UnityEngine;
using System.Collections.Generic;
using NetMessage;

public class SkinsMatchScrollView : InfinityScrollViewController {
    public override void AddChild()
    {
        List<GambleMatchRoundData> mLst = Singleton<GambleMatchManager>.Instance.GetCompetitionDatas();
        if (mLst != null)
        {
            for (int i = 0; i < mLst.Count; i++)
            {
                if (mLst[i] != null)
                {
                    if (mLst[i].isActive == true)
                    {
                        // A round is shown only when it is active and the player's grade and level
                        // do not exceed its maxima.
                        if (mLst[i].mMaxGrade >= Singleton<RoomManager>.Instance.MyPlayer.m_MyInfo.grade &&
                            mLst[i].mMaxLevel >= Singleton<RoomManager>.Instance.MyPlayer.m_MyInfo.level)
                        {
                            // The country check picks one side: where it passes, only
                            // Gamble_Possible rounds appear; elsewhere, only rounds without that
                            // flag appear.
                            if (Singleton<GambleMatchManager>.Instance.CheckPossibleCountry() == true)
                            {
                                if (mLst[i].Gamble_Possible)
                                {
                                    // Each cell gets the round and its index in the full list, not
                                    // its position among the shown cells.
                                    m_InfinityScrollView.AddChild(m_InfinityScrollView.m_Prefabs[0].gameObject, mLst[i], i);
                                }
                            }
                            else
                            {
                                if (mLst[i].Gamble_Possible == false)
                                {
                                    m_InfinityScrollView.AddChild(m_InfinityScrollView.m_Prefabs[0].gameObject, mLst[i], i);
                                }
                            }
                        }
                    }
                }
            }
        }
    }
}
