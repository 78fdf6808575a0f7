/*
 * Forwards OnEndOfOpenState to the linked GradeWeeklyReward panel and does nothing when no panel
 * is linked.
 */
using UnityEngine;

public class GradeWeeklyRewardState : MonoBehaviour
{
    public GradeWeeklyReward m_GradeWeeklyReward;

    public void OnEndOfOpenState()
    {
        if (m_GradeWeeklyReward != null)
        {
            m_GradeWeeklyReward.OnEndOfOpenState();
        }
    }
}
