/*
 * Init shows either Next or Close, depending on the hall-result flag. It then writes one text row
 * per entry of SpecialGameRule's score list and, in team play, the two team totals. OnReflesh
 * reruns Init with the stored flag. Both closing paths end in a Pop, and OnExit clears
 * SpecialGameRule's reference to this board.
 */
using NetMessage;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Pause/hole-result board of the special-rule modes (long putting, near pin). It shows the
/// players' hole scores in SpecialGameRule's order; as the hole result it moves the game on with
/// Next, otherwise it closes.
/// </summary>
public class SpecialGameRuleScoreBoard : UIAutoLinkBase
{
    public GameObject m_Close;
    public GameObject m_Next;
    public GameObject m_TeamBG;
    public Text m_TextGreenScore;
    public Text m_TextWoodScore;
    public Text[] m_TextRows;

    /// <summary>
    /// Stored so that OnReflesh redraws the board in the mode Init was last given.
    /// </summary>
    public bool m_bHallResult = false;

    public override void OnReflesh()
    {
        base.OnReflesh();
        Init(m_bHallResult);
    }

    public void Init(bool aHallResult)
    {
        m_bHallResult = aHallResult;

        if (m_Next != null) m_Next.SetActive(m_bHallResult);
        if (m_Close != null) m_Close.SetActive(!m_bHallResult);

        var scores = Singleton<SpecialGameRule>.Instance.m_ListSpecialGameRuleHoleScore;
        if (m_TextRows != null)
        {
            for (int i = 0; i < m_TextRows.Length; i++)
            {
                if (m_TextRows[i] == null) continue;
                // Each filled row reads ranking, login id and total ranking point, separated by
                // spaces. Rows beyond the score count are blanked: with 4 rows and 2 scores, rows
                // 2 and 3 get an empty string.
                m_TextRows[i].text = i < scores.Count
                    ? string.Format("{0} {1} {2}", scores[i].m_nRanking, scores[i].m_strLoginID, scores[i].GetTotalHoleRankingPoint())
                    : string.Empty;
            }
        }

        if (m_TeamBG != null)
        {
            // The team scores are written only when the board has a team background and team play
            // is on; in that case both score texts must be assigned.
            bool team = Singleton<RoomManager>.Instance.IsTeamPlaying();
            m_TeamBG.SetActive(team);
            if (team)
            {
                m_TextGreenScore.text = Singleton<RoomManager>.Instance.GetTeamScore(eSLOT_TEAM.SLOT_TEAM_GREEN).ToString();
                m_TextWoodScore.text = Singleton<RoomManager>.Instance.GetTeamScore(eSLOT_TEAM.SLOT_TEAM_WOOD).ToString();
            }
        }
    }

    public void OnClose()
    {
        // As a hole result, closing goes through OnNext, so the game still moves on.
        if (m_bHallResult)
            OnNext();
        else
            UIManager.Instance.Pop(false);
    }

    public void OnNext()
    {
        SceneMainGame scene = CSceneMgr.Instance.CurrentScene as SceneMainGame;
        // AfterLeaderBoard runs before the pop, and only when the current scene is a
        // SceneMainGame; the board pops either way.
        if (scene != null)
            scene.AfterLeaderBoard();
        UIManager.Instance.Pop(false);
    }

    public override void OnExit()
    {
        Singleton<SpecialGameRule>.Instance.m_CurrentLongPuttingScoreBoard = null;
        base.OnExit();
    }
}
