/*
 * Shows one custom competition's ranking. Init keeps the competition, the server's top entries and
 * the player's own cache, then Show writes them into the label slots. OnReflesh only asks the
 * server again; it does not redraw the slots itself.
 */
using System.Collections.Generic;
using UnityEngine;
using NetMessage;

/// <summary>
/// Personal ranking of a custom competition: the top entries the server sent (empty slots, whose
/// rank is 0, are dropped) and the player's own line. OnReflesh asks the server again for the
/// same competition.
/// </summary>
public class UI_CustomMatchRankingPopup : UIBase
{
    public UIText m_Title;
    public UIText[] m_Lines;
    public UIText m_MyLine;

    public CUSTOM_MATCH_INFO m_Info;
    public List<CUSTOM_MATCH_RANK> m_lstRank = new List<CUSTOM_MATCH_RANK>();
    public CUSTOM_MATCH_PERSONAL_CACHE m_MyRank;

    public void Init(CUSTOM_MATCH_INFO info, sGAME_ANS_CUSTOM_MATCH_RANKING msg)
    {
        m_Info = info;
        // RankedOnly leaves the sent array untouched and builds a new list from it.
        m_lstRank = RankedOnly(msg.customMatchRankTop100);
        m_MyRank = msg.myRank;
        Show();
    }

    public static List<CUSTOM_MATCH_RANK> RankedOnly(CUSTOM_MATCH_RANK[] arr)
    {
        List<CUSTOM_MATCH_RANK> list = new List<CUSTOM_MATCH_RANK>();
        // A missing array gives an empty list, so Show clears every slot.
        if (arr == null)
            return list;
        foreach (CUSTOM_MATCH_RANK r in arr)
            if (r != null && r.rank > 0)
                list.Add(r);
        // The list is sorted ascending by rank, whatever order the server used; ranks 3, 0, 1 come
        // out as 1, 3.
        list.Sort((a, b) => a.rank.CompareTo(b.rank));
        return list;
    }

    public override void OnReflesh()
    {
        base.OnReflesh();
        // Before Init, m_Info is null and no request is sent.
        if (m_Info != null)
            Singleton<CNetwork>.Instance.GAME_REQ_CUSTOM_MATCH_RANKING(m_Info.matchUniqueId);
    }

    void Show()
    {
        if (m_Lines != null)
        {
            for (int i = 0; i < m_Lines.Length; i++)
            {
                if (m_Lines[i] == null) continue;
                // Slots past the end of the list are cleared. The login id is a char array padded
                // with '\0', which is trimmed before display.
                m_Lines[i].text = i < m_lstRank.Count
                    ? string.Format("{0}. {1}  {2}", m_lstRank[i].rank, new string(m_lstRank[i].loginId).TrimEnd('\0'), m_lstRank[i].score)
                    : string.Empty;
            }
        }
        // A rank of 0 or less shows "-". A null cache leaves the line untouched.
        if (m_MyLine != null && m_MyRank != null)
            m_MyLine.text = m_MyRank.rank > 0 ? string.Format("{0}. {1}", m_MyRank.rank, m_MyRank.score) : "-";
    }

    public void OnClose()
    {
        UIManager.Instance.Pop(false);
    }
}
