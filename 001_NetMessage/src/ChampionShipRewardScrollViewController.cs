/*
 * Builds the reward list for the table chosen by RewardIndex, adding one cell per entry of
 * GrandMatchRewardInfoDic[RewardIndex] with a flag that is true only at MyRewardIndex. A
 * MyRewardIndex of -1 flags no cell, and a RewardIndex missing from the dictionary adds no cells.
 */
using UnityEngine;



public class ChampionShipRewardScrollViewController : InfinityScrollViewController
{
    public int RewardIndex;

    public int MyRewardIndex = -1;

    public override void AddChild()
    {
        //Infinity Scroll View 자식 세팅
        if ( Singleton<GrandChampionShipManager>.Instance.GrandMatchRewardInfoDic.ContainsKey( RewardIndex ) )
        {
            var infolist = Singleton<GrandChampionShipManager>.Instance.GrandMatchRewardInfoDic[RewardIndex];
            for ( int i = 0; i < infolist.Count; ++i )
            {
                if ( MyRewardIndex == i )
                {
                    m_InfinityScrollView.AddChild( m_InfinityScrollView.m_Prefabs[0].gameObject, infolist[i], true );
                }
                else
                {
                    m_InfinityScrollView.AddChild( m_InfinityScrollView.m_Prefabs[0].gameObject, infolist[i], false );
                }                
            }
        }
        
    }
    
}
