using UnityEngine;

/// <summary>
/// Effect shown when a PvP ladder result moves the player's grade: the new ladder points and the
/// grade they fall in (PVPStreakInfoManager); it closes itself when its animation ends.
/// </summary>
public class UI_PVPMatch_GradeEffect_UGUI : UIBase
{
    public UIText m_txtPoint;
    public UIText m_txtGrade;

    public void Init(int iLadderPoint)
    {
        if (m_txtPoint != null)
            m_txtPoint.text = iLadderPoint.ToString();
        VersusGrade kGrade = Singleton<PVPStreakInfoManager>.Instance.GetGradeIndex(iLadderPoint);
        if (m_txtGrade != null && kGrade != null)
            m_txtGrade.text = kGrade.GradeName;
    }

    public void AnimationEndEvent()
    {
        Destroy(gameObject);
    }
}

public class UI_PVPMatch_GradeUp_UGUI : UI_PVPMatch_GradeEffect_UGUI
{
}

public class UI_PVPMatch_GradeDown_UGUI : UI_PVPMatch_GradeEffect_UGUI
{
}
