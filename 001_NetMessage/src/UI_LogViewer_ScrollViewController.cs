/*
 * Builds the log viewer list in one of two states: filter keywords with the first prefab, or log
 * lines with the second prefab plus a flag for whether each line contains the find text.
 */
using System.Collections.Generic;
using UnityEngine;

public class UI_LogViewer_ScrollViewController : InfinityScrollViewController
{
    private gs.LOGEX_STATE       m_eState;
    private string               m_strFindText;

    private List<string> m_Data = new List<string>();
    public List<string> Data
    {
        get { return m_Data; }
        set
        {
            m_Data = value;
            m_DataCount = m_Data.Count;
        }
    }

    public void SetState(gs.LOGEX_STATE state)
    {
        m_eState = state;

        // Entering filter state clears the find text, so the next log list starts with an empty
        // search.
        if (m_eState == gs.LOGEX_STATE.LOGEX_STATE_FILTER)
            m_strFindText = string.Empty;
    }

    public void SetFindStr(string findStr)
    {
        if (m_eState != gs.LOGEX_STATE.LOGEX_STATE_LOG)
        {
            return;
        }

        m_strFindText = findStr;
    }     

    public override void AddChild()
    {
        for (int i = 0; i < m_Data.Count; i++)
        {
            switch (m_eState)
            {
                case gs.LOGEX_STATE.LOGEX_STATE_FILTER: 
                    m_InfinityScrollView.AddChild(m_InfinityScrollView.m_Prefabs[0].gameObject, m_Data[i]);
                    break;
                case gs.LOGEX_STATE.LOGEX_STATE_LOG:
                    // Contains with an empty find text is true, so every line is flagged; with
                    // find text "Net", a line "Net send" is flagged and "Recv" is not.
                    m_InfinityScrollView.AddChild(m_InfinityScrollView.m_Prefabs[1].gameObject, m_Data[i], m_Data[i].Contains(m_strFindText));
                    break;
            }
        }
    }       
}
