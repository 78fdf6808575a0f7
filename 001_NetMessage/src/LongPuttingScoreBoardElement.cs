/*
 * Fills one row of the long-putting scoreboard from a LongPuttingHallScore passed as the first
 * data item. SetData writes the login ID, country flag and rank, then each recorded hole's points
 * through SetHallRankingScore. It then writes the best time, best points and total, and finally
 * SetTeam picks the row background. The room player found by login ID is kept in m_NetPlayer and
 * read by both SetHallRankingScore and SetTeam, so it is set before either runs.
 */
using UnityEngine;
using NetMessage;
using System;
using UnityEngine.UI;

public class LongPuttingScoreBoardElement : InfinityCellAutoLink
{
    public Text      m_TextRanking;
    public Text      m_TextPoint;
    
    public Image     m_ImgFlag;

    public Text      m_TextLoginID;
    public Text      m_TextBestTime;
    public Text      m_TextBestPoint;

    public GameObject m_HallRecords;

    public GameObject m_BarBG;

    /// <summary>
    /// The score record currently bound to this row; each SetData call replaces it.
    /// </summary>
    public LongPuttingHallScore   m_LongPuttingHallScore;

    public NetPlayerBase          m_NetPlayer;
    
    public override void SetData(params System.Object[] data)
    {
        base.SetData(data);

        m_LongPuttingHallScore = data[0] as LongPuttingHallScore;

        // If the first item is not a score record, the method returns before writing anything. The
        // row then keeps its previous texts and player.
        if (m_LongPuttingHallScore == null)
            return;

        // May be null when no room player has this login ID; SetTeam then shows the solo
        // background.
        m_NetPlayer = Singleton<RoomManager>.Instance.GetPlayerByLoginId(m_LongPuttingHallScore.m_strLoginID);

        m_TextLoginID.text       = m_LongPuttingHallScore.m_strLoginID;

        m_ImgFlag.sprite         = UIManager.GetSprite(UIManager.GetCountryFlagName(m_LongPuttingHallScore.m_strNatinalCode));

        m_TextRanking.text       = m_LongPuttingHallScore.m_nRanking.ToString();

        Debug.Log("##### Set Scores #####");
        // Each entry names its own hole, so entries may arrive in any order. A hole without an
        // entry keeps its previous cell text.
        for (int i = 0; i < m_LongPuttingHallScore.m_ListLongPuttingScoreData.Count; ++i)
        {
            int aHallNumber      = m_LongPuttingHallScore.m_ListLongPuttingScoreData[i].m_nHallNumber;
            int aHallRankingPoint = m_LongPuttingHallScore.m_ListLongPuttingScoreData[i].m_nHallRankingPoint;

            Debug.Log("##### LongPuttingScoreBoardElement (" + aHallNumber + ") [" + m_TextLoginID.text + "] [hole point : " + aHallRankingPoint + "][GetBestPoint() : " + m_LongPuttingHallScore.GetBestPoint());
            SetHallRankingScore(aHallNumber, aHallRankingPoint);
        }

        if (CTerrain.Instance() != null)
        {
            // The summary columns are filled only from hole 2 on. On hole 1, or when no terrain
            // exists, all three show "-".
            if (1 < CTerrain.Instance().GetHoleNumber())
            {
                // A best time of 0 or less, or int.MaxValue, counts as no time and shows "-". Any
                // other value is formatted by ScoreToText and placed into the localized time
                // template.
                string strBestTime = ((0 >=  m_LongPuttingHallScore.GetBestTime() || int.MaxValue <= m_LongPuttingHallScore.GetBestTime()) ? "-" : (Singleton<LongPutting>.Instance.ScoreToText(m_LongPuttingHallScore.GetBestTime())));
                m_TextBestTime.text = string.Format(Singleton<LocalizedMgr>.Instance.GetLocalText("Putt_Local_info3"), strBestTime); 

                // Best points and the total both get the Putt_Local_info1 text appended; for
                // example 15 becomes "15" followed by that text.
                m_TextBestPoint.text = string.Format("{0}{1}", (m_LongPuttingHallScore.GetBestPoint()), Singleton<LocalizedMgr>.Instance.GetLocalText("Putt_Local_info1"));
                m_TextPoint.text = string.Format("{0}{1}", (m_LongPuttingHallScore.GetTotalHallRankingPoint()), Singleton<LocalizedMgr>.Instance.GetLocalText("Putt_Local_info1"));
            }
            else
            {
                m_TextBestTime.text = "-";
                m_TextBestPoint.text = "-";
                m_TextPoint.text = "-";
            }
        }
        else
        {
            m_TextBestTime.text = "-";
            m_TextBestPoint.text = "-";
            m_TextPoint.text = "-";
        }
            
        SetTeam();
    }

    /// <summary>
    /// Each hole cell is a child named like "4h" that holds a Text on a child named UIText. If the
    /// hole child or the terrain is missing, nothing changes.
    /// </summary>
    public void SetHallRankingScore(int aHallNumber, int aHallRankingPoint)
    {
        Transform aHallObject = m_HallRecords.transform.Find(aHallNumber + "h");

        if (aHallObject != null)
        {
            Text aText = aHallObject.gameObject.transform.Find("UIText").GetComponent<Text>();

            if (CTerrain.Instance() != null)
            {
                // Holes after the current one show "-": on hole 4, holes 1 to 4 show values and
                // holes 5 to 9 show "-".
                if (CTerrain.Instance().GetHoleNumber() >= aHallNumber)
                {
                    // A point of zero or less is shown as a number only once the player's state
                    // has reached the end of its shot (PS_SHOTEND) or later; before that it shows "-", so a hole
                    // still in play does not read as a real zero.
                    if (aHallRankingPoint <= 0)
                    {
                        // The state check needs both the room player and the matching in-game
                        // player; if either cannot be found, the cell shows "-".
                        if (m_NetPlayer != null)
                        {
                            CPlayer aPlayer = CPlayerManager.GetOtherPlayerByloginId(m_NetPlayer.LoginID);
                            if (aPlayer != null)
                            {
                                if ((int)gs.PLAYERSTATE.PS_SHOTEND > (int)aPlayer.GetState())
                                {
                                    aText.text = "-";
                                }
                                else
                                {
                                    aText.text = aHallRankingPoint.ToString();
                                }
                            }
                            else
                            {
                                aText.text = "-";
                            }
                        }
                        else
                        {
                            aText.text = "-";
                        }
                    }
                    else
                    {
                        // Any positive point count is shown directly, whatever the player's state.
                        aText.text = aHallRankingPoint.ToString();
                    }
                }
                else
                {
                    aText.text = "-";
                }
            }
        }
    }

    /// <summary>
    /// In team play with a known player, the row uses the green or the wood background according to
    /// the player's team. A team value that is neither leaves the backgrounds unchanged. Without
    /// team play, or with no room player, the solo background is shown.
    /// </summary>
    public void SetTeam()
    {
        if (Singleton<RoomManager>.Instance.IsTeamPlaying() && m_NetPlayer != null)
        {
            if (m_NetPlayer.m_JoinInfo.team == (int)eSLOT_TEAM.SLOT_TEAM_GREEN)
            {
                m_BarBG.transform.Find("solo_bg").gameObject.SetActive(false);
                m_BarBG.transform.Find("green_player_bg").gameObject.SetActive(true);
                m_BarBG.transform.Find("wood_bg").gameObject.SetActive(false);
                
            }
            else if (m_NetPlayer.m_JoinInfo.team == (int)eSLOT_TEAM.SLOT_TEAM_WOOD)
            {
                m_BarBG.transform.Find("solo_bg").gameObject.SetActive(false);
                m_BarBG.transform.Find("green_player_bg").gameObject.SetActive(false);
                m_BarBG.transform.Find("wood_bg").gameObject.SetActive(true);
                
            }
        }
        else
        {
            m_BarBG.transform.Find("solo_bg").gameObject.SetActive(true);
            m_BarBG.transform.Find("green_player_bg").gameObject.SetActive(false);
            m_BarBG.transform.Find("wood_bg").gameObject.SetActive(false);
        }
    }
}
