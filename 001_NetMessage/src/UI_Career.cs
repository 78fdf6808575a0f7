using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// World career screen: the stage map (one stage per tournament of the current groups) and the
/// fame point. DoSetWorldCareer rebuilds the map after the world career info answer.
/// </summary>
public class UI_Career : UIBase
{
    public CareerWorldMapScrollView mWorldMapScrollView;
    public UIText m_FamePoint;
    public UIText m_Level;

    public override void OnEnter()
    {
        base.OnEnter();
        DoSetWorldCareer();
    }

    public void DoSetWorldCareer()
    {
        WorldCareerManager mgr = Singleton<WorldCareerManager>.Instance;
        if (m_FamePoint != null)
            m_FamePoint.text = mgr.m_nFamePoint.ToString();
        if (m_Level != null)
            m_Level.text = mgr.m_nCurrentLevel.ToString();

        if (mWorldMapScrollView == null)
            mWorldMapScrollView = gameObject.GetComponentInChildren<CareerWorldMapScrollView>();
        if (mWorldMapScrollView != null)
            mWorldMapScrollView.SetStages(BuildStageList());
    }

    /// <summary>
    /// The tournaments of the world career stages, in stage order; stages whose tournament is not
    /// known are left out.
    /// </summary>
    public static List<Tournament> BuildStageList()
    {
        List<Tournament> list = new List<Tournament>();
        WorldCareerManager mgr = Singleton<WorldCareerManager>.Instance;
        for (int i = 1; i <= WorldCareerManager.MAX_WORLD_STAGE_COUNT; i++)
        {
            Tournament t = mgr.GetWorldCareerTournament(i);
            if (t != null)
                list.Add(t);
        }
        return list;
    }
}

/// <summary>
/// Map of the career stages. Each Stage pairs a cell (its tournament) with the rectangle the
/// tutorial points at.
/// </summary>
public class CareerWorldMapScrollView : MonoBehaviour
{
    public class CareerStageCell
    {
        public Tournament Tour;
    }

    public class Stage
    {
        public CareerStageCell Cell = new CareerStageCell();
        public RectTransform StageRect;
    }

    public RectTransform m_Content;
    public List<Stage> StageMap = new List<Stage>();

    public void SetStages(List<Tournament> tours)
    {
        StageMap.Clear();
        foreach (Tournament t in tours)
        {
            Stage s = new Stage();
            s.Cell.Tour = t;
            s.StageRect = m_Content;
            StageMap.Add(s);
        }
    }
}
