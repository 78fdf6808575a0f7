/*
 * Relays calls to bonus node components. The monthly and new-comer handlers call
 * SetAfterEnableAnimation on their node when it is assigned and do nothing otherwise, and
 * DoEnableRewardButton does nothing.
 */
using UnityEngine;

public class NodeEventControl : MonoBehaviour
{
    public PlayTimeBonusNode m_PlayTimeBonusNode;
    public MonthlyBonusNode m_MonthlyBonusNode;
    public NewComerPlayBonusNode m_NewComerPlayBonusNode;

    public void DoEnableRewardButton()
    {
    }

    public void DoCheckMonthlyReward()
    {
        if (m_MonthlyBonusNode != null)
        {
            m_MonthlyBonusNode.SetAfterEnableAnimation();
        }
    }

    public void DoNewComerPlayBonusReward()
    {
        if (m_NewComerPlayBonusNode != null)
        {
            m_NewComerPlayBonusNode.SetAfterEnableAnimation();
        }
    }
}
