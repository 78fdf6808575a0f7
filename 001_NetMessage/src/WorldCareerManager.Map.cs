using System;
using System.Collections.Generic;

/// <summary>
/// The world map of the world career (the old GUI's map and difficulty popup): the world careers
/// by id and difficulty level, the difficulty names, the current stage, round and tries of the
/// career being played, and the time its season ends.
/// </summary>
public partial class WorldCareerManager
{
    private Dictionary<int, List<WorldCareerData>> m_dicWorldCareerData = new Dictionary<int, List<WorldCareerData>>();
    private List<WorldCareerDiffSet> m_lstDiff = new List<WorldCareerDiffSet>();

    public int DifficultLevel = 0;        // the difficulty being played
    public int MaxDifficultLevel = 0;     // the highest difficulty opened
    public int CurrentStage = 0;          // IndexID of the stage being played (stage count when all are cleared)
    public int CurrentRound = 0;          // the round (quest index) to play next on the stage
    public int TryCount = 0;              // tries used on the current round
    public int DivisionID = 0;            // the division whose tournaments make the world career
    public DateTime m_EndTime = DateTime.MaxValue;

    public int CurrentWorldCareerID
    {
        get { return m_nCurrentWorldCareerID; }
        set { m_nCurrentWorldCareerID = value; }
    }

    /// <summary>
    /// Adds a world career at its difficulty level; the list of an id stays sorted by level.
    /// </summary>
    public void AddWorldCareerData(WorldCareerData kData)
    {
        List<WorldCareerData> lst;
        if (!m_dicWorldCareerData.TryGetValue(kData.m_iID, out lst))
        {
            lst = new List<WorldCareerData>();
            m_dicWorldCareerData.Add(kData.m_iID, lst);
        }
        lst.Add(kData);
        lst.Sort((a, b) => a.m_SortedLv.CompareTo(b.m_SortedLv));
    }

    /// <summary>
    /// The world career's difficulty levels, easiest first; an empty list for an unknown id.
    /// </summary>
    public List<WorldCareerData> GetWorldCarDataswithID(int iID)
    {
        List<WorldCareerData> lst;
        return m_dicWorldCareerData.TryGetValue(iID, out lst) ? lst : new List<WorldCareerData>();
    }

    public void AddDiff(WorldCareerDiffSet kDiff)
    {
        m_lstDiff.Add(kDiff);
    }

    /// <summary>
    /// The difficulty of a level (its name and stars); the plain default for an unknown level.
    /// </summary>
    public WorldCareerDiffSet GetWCDiff(int iLevel)
    {
        WorldCareerDiffSet kDiff = m_lstDiff.Find(rx => rx.m_Idx == iLevel);
        return kDiff ?? new WorldCareerDiffSet();
    }

    /// <summary>
    /// The world career being played at the difficulty being played; null if there is none.
    /// </summary>
    public WorldCareerData GetCurrentWorldCareer()
    {
        return GetWorldCarDataswithID(CurrentWorldCareerID).Find(rx => rx.m_SortedLv == DifficultLevel);
    }

    public WorldCareerStage GetCurrentStage()
    {
        WorldCareerData kData = GetCurrentWorldCareer();
        return kData == null ? null : kData.GetStageInfo(CurrentStage);
    }

    public WorldCareerStage GetPreStage()
    {
        WorldCareerData kData = GetCurrentWorldCareer();
        WorldCareerStage kStage = GetCurrentStage();
        return (kData == null || kStage == null) ? null : kData.GetPreStage(kStage);
    }
}
