using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The career's stage map: the tournaments of the career division the career button chose, then the
/// world career's stages of the player's level, and the world career's fame point. Entering asks the
/// world career's info; DoSetWorldCareer rebuilds the map with its answer.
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
        Singleton<CNetwork>.Instance.GAME_REQ_WORLD_CAREER_INFO();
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
    /// The career division's tournaments in their order, then the tournaments of the world career
    /// stages in stage order; stages whose tournament is not known are left out.
    /// </summary>
    public static List<Tournament> BuildStageList()
    {
        List<Tournament> list = Singleton<DivisionManager>.Instance.m_kTournamentManager.GetTournamentList(LobbyActionMgr.Instance.DivisionID);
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
/// Map of the career stages: a stage cell (m_StagePrefab) for each tournament under m_Content. Each
/// Stage pairs its cell with the cell's rectangle, which the tutorial points at.
/// </summary>
public class CareerWorldMapScrollView : MonoBehaviour
{
    public class Stage
    {
        public CareerStageCell Cell;
        public RectTransform StageRect;
    }

    public RectTransform m_Content;
    public CareerStageCell m_StagePrefab;
    public List<Stage> StageMap = new List<Stage>();

    public void SetStages(List<Tournament> tours)
    {
        m_StagePrefab.gameObject.SetActive(false);
        foreach (Stage old in StageMap)
            Destroy(old.Cell.gameObject);
        StageMap.Clear();
        int worldStage = 0;
        foreach (Tournament t in tours)
        {
            Stage s = new Stage();
            s.Cell = Instantiate(m_StagePrefab, m_Content);
            s.Cell.Tour = t;
            // the world career's stages come in stage order (several may share a tournament)
            s.Cell.WorldStage = t.IsWorldCareer() ? ++worldStage : 0;
            s.Cell.m_txtName.text = Singleton<LocalizedMgr>.Instance.GetLocalText(s.Cell.WorldStage > 0
                ? Singleton<WorldCareerManager>.Instance.GetWorldCareerStageInfo(s.Cell.WorldStage).m_strStageTitleKey : t.m_strName);
            s.Cell.gameObject.SetActive(true);
            s.Cell.GetComponent<Button>().onClick.AddListener(s.Cell.OnSelect);
            s.StageRect = s.Cell.GetComponent<RectTransform>();
            StageMap.Add(s);
        }
    }
}

/// <summary>
/// A stage of the career map, named after its tournament (a world career stage by its stage's title): its tap selects the tournament (a world
/// career stage also its stage info) from the first round and opens the start panel.
/// </summary>
public class CareerStageCell : MonoBehaviour
{
    public Tournament Tour;
    public UIText m_txtName;
    // the world career stage of the cell (from 1), 0 for a career tournament
    public int WorldStage;

    public void OnSelect()
    {
        WorldCareerManager mgr = Singleton<WorldCareerManager>.Instance;
        if (WorldStage > 0)
            mgr.m_CurrentWorldCareerStageInfo = mgr.GetWorldCareerStageInfo(WorldStage);
        LobbyActionMgr.Instance.SelectTournament = Tour;
        LobbyActionMgr.Instance.SelectGameIndex = Tour.ID;
        LobbyActionMgr.Instance.SelectRoundIndex = 0;
        UIManager.Instance.Push<UI_CareerStart>("Career/CareerStart", false, false);
    }
}
