/*
 * Fills a custom competition's guild ranking from the server's answer. Init drops null entries and
 * ranks of 0 or less, sorts the rest by ascending rank, and writes them into the fixed text lines
 * in order. Lines past the list are blanked, and the player's guild line is filled. The match info
 * kept by Init is what OnReflesh uses to ask the server again.
 */
using System.Collections.Generic;
using UnityEngine;
using NetMessage;

/// <summary>
/// Guild ranking of a custom competition: the ranked guilds (rank above 0) in rank order and the
/// player's guild line. OnReflesh asks the server again.
/// </summary>
public class UI_CustomMatchRankingGuildPopup : UIBase
{
    public UIText[] m_Lines;
    public UIText m_MyLine;

    public CUSTOM_MATCH_INFO m_Info;
    public List<CUSTOM_MATCH_RANK_GUILD> m_lstRank = new List<CUSTOM_MATCH_RANK_GUILD>();
    public CUSTOM_MATCH_PERSONAL_CACHE_GUILD m_MyRank;

    public void Init(CUSTOM_MATCH_INFO info, sGAME_ANS_CUSTOM_MATCH_RANKING_GUILD msg)
    {
        m_Info = info;
        m_lstRank.Clear();
        if (msg.customMatchRankTop100 != null)
            foreach (CUSTOM_MATCH_RANK_GUILD r in msg.customMatchRankTop100)
                if (r != null && r.rank > 0)
                    m_lstRank.Add(r);
        // Example: ranks [3, 0, 1] keep 3 and 1, and the lines read "1. ..." then "3. ...".
        m_lstRank.Sort((a, b) => a.rank.CompareTo(b.rank));
        m_MyRank = msg.myRank;

        if (m_Lines != null)
        {
            for (int i = 0; i < m_Lines.Length; i++)
            {
                if (m_Lines[i] == null) continue;
                // The guild name is a char array; trailing NUL padding is trimmed before display.
                m_Lines[i].text = i < m_lstRank.Count
                    ? string.Format("{0}. {1}  {2}", m_lstRank[i].rank, new string(m_lstRank[i].guildName).TrimEnd('\0'), m_lstRank[i].score)
                    : string.Empty;
            }
        }
        if (m_MyLine != null && m_MyRank != null)
            m_MyLine.text = m_MyRank.rank > 0 ? string.Format("{0}. {1}", m_MyRank.rank, m_MyRank.score) : "-";
    }

    public override void OnReflesh()
    {
        base.OnReflesh();
        // Before Init there is no match ID, so nothing is requested.
        if (m_Info != null)
            Singleton<CNetwork>.Instance.GAME_REQ_CUSTOM_MATCH_RANKING_GUILD(m_Info.matchUniqueId);
    }

    public void OnClose()
    {
        UIManager.Instance.Pop(false);
    }
}
