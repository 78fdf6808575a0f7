using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Scoreboard of a long putting or near pin game: the players by ranking point with their
/// records. After a hole it offers Next (the game goes on), during the hole only Close.
/// </summary>
public class SpecialGameRuleScoreBoard : UIAutoLinkBase
{
    public Text m_RankText;
    public GameObject m_Close;
    public GameObject m_Next;

    public bool m_bHallResult = false;

    public override void OnReflesh()
    {
        base.OnReflesh();
        Init(m_bHallResult);
    }

    public void Init(bool aHallResult)
    {
        m_bHallResult = aHallResult;
        if (m_Next != null)
            m_Next.SetActive(m_bHallResult);
        if (m_Close != null)
            m_Close.SetActive(!m_bHallResult);

        eGAME_RULE rule = Singleton<RoomManager>.Instance.m_eCurrentInGameRule;
        Singleton<SpecialGameRule>.Instance.UsePointToSort(rule);

        System.Text.StringBuilder text = new System.Text.StringBuilder();
        foreach (SpecialGameRuleHoleScores score in Singleton<SpecialGameRule>.Instance.m_ListSpecialGameRuleHoleScore)
        {
            int record = rule == eGAME_RULE.NEAR_PIN ? score.GetHoleResultTotalRemainDistRecord() : score.GetHoleResultTotalTimeRecord();
            text.AppendLine(string.Format("{0}. {1} {2} {3}", score.m_nRanking, score.m_strLoginID, score.GetTotalHoleRankingPoint(),
                Singleton<SpecialGameRule>.Instance.ScoreToText(record, rule)));
        }
        if (m_RankText != null)
            m_RankText.text = text.ToString();
    }

    public void OnClose()
    {
        if (m_bHallResult)
            OnNext();
        else
            UIManager.Instance.Pop(false);
    }

    public void OnNext()
    {
        SceneMainGame scene = CSceneMgr.Instance.CurrentScene as SceneMainGame;
        if (scene != null)
            scene.AfterLeaderBoard();
        UIManager.Instance.Pop(false);
    }

    public override void OnExit()
    {
        if (Singleton<SpecialGameRule>.Instance.m_CurrentLongPuttingScoreBoard == this)
            Singleton<SpecialGameRule>.Instance.m_CurrentLongPuttingScoreBoard = null;
        base.OnExit();
    }
}
