using System.Collections.Generic;

/// <summary>
/// A set of up to five course tournaments; each week plays one of them.
/// </summary>
public class WorldRankCourseSetInfo
{
    public int m_iID;
    public List<Tournament> m_lstTournament = new List<Tournament>();

    public void AddTournament(Tournament kTournament)
    {
        m_lstTournament.Add(kTournament);
    }
}
