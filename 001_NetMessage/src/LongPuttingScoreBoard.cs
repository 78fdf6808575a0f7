/*
 * Builds the long-putting scoreboard. It ranks the shared score list by total hole points, loads
 * that list into the scroll view, labels the hole columns and shows team scores during team play.
 * Init, which OnReflesh reruns with the stored flag, decides whether the screen is a hole-result
 * step. In that mode it shows Next instead of Close, and OnClose advances the game through OnNext.
 * OnExit clears the LongPutting singleton's reference to the current scoreboard.
 */
using UnityEngine;
using NetMessage;
using System;
using UnityEngine.UI;

public class LongPuttingScoreBoard : UIAutoLinkBase
{
    public Image m_TextTitle;

    public Text m_TextGreenScore;
    public Text m_TextWoodScore;

    public GameObject m_HoleText;
    public GameObject Content;

    public LongPuttingDataScrollView m_LongPuttingDataScrollView;

    public GameObject m_Close;
    public GameObject m_Next;

    public GameObject m_TeamBG;

    public bool m_bHallResult = false;

    private void InitElement()
    {
        // Sorts the shared list in place, highest total points first, and treats a null entry as
        // equal to anything. Ties are not ordered further, so tied players still get different
        // ranks below.
        Singleton<LongPutting>.Instance.m_ListLongPuttingScore.Sort((LongPuttingHallScore x, LongPuttingHallScore y) =>
            {
                if (x == null || y == null) return 0;
                if (x.GetTotalHallRankingPoint() > y.GetTotalHallRankingPoint())
                {
                    return -1;
                }
                else if (x.GetTotalHallRankingPoint() < y.GetTotalHallRankingPoint())
                {
                    return 1;
                }
                return 0;
            });

        // Ranks follow list position starting at 1: totals of 12, 20 and 12 sort to 20, 12, 12 and
        // get ranks 1, 2 and 3.
        for (int i = 0; i < Singleton<LongPutting>.Instance.m_ListLongPuttingScore.Count; ++i)
        {
            Singleton<LongPutting>.Instance.m_ListLongPuttingScore[i].m_nRanking = i + 1;
        }


        m_LongPuttingDataScrollView.Data = Singleton<LongPutting>.Instance.m_ListLongPuttingScore;
        // The reload comes after the ranks are written so the rows read the new values.
        m_LongPuttingDataScrollView.ReLoadData();
    }

    public override void OnEnter()
    {
        base.OnEnter();
    }

    public override void OnReflesh()
    {
        base.OnReflesh();

        Init(m_bHallResult);
    }

    public void Init(bool aHallResult)
    {
        // The flag is stored so that OnReflesh can rebuild the board in the same mode.
        m_bHallResult = aHallResult;

        m_Next.gameObject.SetActive(m_bHallResult);
        m_Close.gameObject.SetActive(!m_bHallResult);

        InitElement();

        // Labels hole columns 1 to 9; SetHallText skips any column child that is missing.
        for (int i = 1; i <= 9; ++i)
        {
            SetHallText(i);
        }

        // Team scores are filled only in team play. Otherwise the team panel is hidden and the
        // score texts keep their previous values.
        if (m_TeamBG != null)
        {
            m_TeamBG.gameObject.SetActive(Singleton<RoomManager>.Instance.IsTeamPlaying());

            if (Singleton<RoomManager>.Instance.IsTeamPlaying())
            {
                m_TextGreenScore.text = Singleton<RoomManager>.Instance.GetTeamScore(eSLOT_TEAM.SLOT_TEAM_GREEN).ToString();
                m_TextWoodScore.text  = Singleton<RoomManager>.Instance.GetTeamScore(eSLOT_TEAM.SLOT_TEAM_WOOD).ToString();
            }
        }
            
    }

    public void OnClose()
    {
        if (true == m_bHallResult)
        {
            OnNext();
        }
        else
        {
            UIManager.Instance.Pop(false);
        }
    }

    /// <summary>
    /// Lets the main game scene continue after the leaderboard, then removes this screen.
    /// </summary>
    public void OnNext()
    {
        SceneMainGame aSceneMainGame = CSceneMgr.Instance.CurrentScene as SceneMainGame;
        aSceneMainGame.AfterLeaderBoard();

        UIManager.Instance.Pop(false);
    }

    public override void OnExit()
    {
        Singleton<LongPutting>.Instance.m_CurrentLongPuttingScoreBoard = null;

        base.OnExit();
    }
    
    
    public void SetHallText(int aHallNumber)
    {
        // Columns are found by child name, such as "3H" for hole 3.
        Transform aHallNumberText = m_HoleText.transform.Find(aHallNumber + "H");

        if (aHallNumberText != null)
        {
            Text aText = aHallNumberText.gameObject.GetComponent<Text>();

            aText.text = string.Format("{0}{1}", aHallNumber, Singleton<LocalizedMgr>.Instance.GetLocalText("strkey_H"));
        }
    }
}
