/*
 * Keeps the chat history as a queue of color-tagged strings and feeds it to an infinite scroll
 * view. AddMessage turns one ChatInfo into a rich-text line, appends it, drops the oldest line
 * once the cap is reached and reloads. AddChild then measures each stored line on the first
 * prefab's ChatCellView, adds a child for it, and resets that template before the next line.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

public class ChatScrollView : InfinityScrollViewController
{
    Queue<string> m_Data = new Queue<string>();

    /// <summary>
    /// The setter is the only place here that updates m_DataCount, copying the new queue's Count so
    /// the two start in step.
    /// </summary>
    public Queue<string> mData
    {
        set
        {
            m_Data = value;
            m_DataCount = m_Data.Count;
        }

        get
        {
            return m_Data;
        }
    }

    public void AddMessage(ChatManager.ChatInfo info)
    {
        string title = string.Empty;

        // Both player message types put square brackets round the title, so title "A" gives "[A] :
        // ", while other types give "A : ".
        if (info.type == ChatManager.eCHAT_MSG_TYPE.MSG_USER || info.type == ChatManager.eCHAT_MSG_TYPE.MSG_OTHER_USER)
        {
            title = string.Format("[{0}] : ", info.title);
        }
        else
        {
            title = string.Format("{0} : ", info.title);
        }

        string color = GetColor(info.type);
        string msg = "<color="+color + ">" + title + info.msg + "</color>";

        m_Data.Enqueue(msg);

        // 최대 저장 개수가 넘어 갔을 경우 첫 번째 Data는 제거 한다.
        if (m_Data.Count >= Singleton<ChatManager>.Instance.MAX_QUEUE_SIZE)
        {
            m_Data.Dequeue();
        }

        ReLoadData(false);
    }

    public override void AddChild()
    {
        for (int i = 0; i < m_Data.Count; ++i)
        {
            // The first prefab's own ChatCellView is used as a measuring template: its text, font
            // size and rect are set for each line, then reset below to empty text, size 24 and
            // 960x27.
            ChatCellView oldItem = m_InfinityScrollView.m_Prefabs[0].GetComponent<ChatCellView>();
            oldItem.m_Msg.text = m_Data.ElementAt(i);

            string msg = m_Data.ElementAt(i);

            if (UI_Chat_UGUI.m_CurrentSize == UI_Chat_UGUI.eFontSize.Large)
            {
                oldItem.m_Msg.fontSize = 36;
            }
            else if (UI_Chat_UGUI.m_CurrentSize == UI_Chat_UGUI.eFontSize.Middle)
            {
                oldItem.m_Msg.fontSize = 30;
            }
            else if (UI_Chat_UGUI.m_CurrentSize == UI_Chat_UGUI.eFontSize.Small)
            {
                oldItem.m_Msg.fontSize = 24;
            }

            // Same break-with-space rule as ChatCellView.SetData; a line shorter than the first 50
            // characters is measured whole.
            if (oldItem.m_Msg.preferredWidth > oldItem.m_Msg.rectTransform.sizeDelta.x)
            {
                // 8 is the length of the "</color>" every stored line ends with; a 100-character
                // line gives index 50, tmp2 holds characters 50 to 91, and an overflow at j = 10
                // inserts the space at 59.
                int index = Mathf.Min(50, msg.Length - 8);

                string tmp = msg.Substring(0, index) + "</color>";
                string tmp2 = msg.Substring(index, msg.Length - index - 8);
                char[] token = tmp2.ToCharArray();

                for (int j = 0; j < token.Length; j++)
                {
                    tmp += token[j];

                    oldItem.m_Msg.text = tmp;

                    if (oldItem.m_Msg.preferredWidth > oldItem.m_Msg.rectTransform.sizeDelta.x)
                    {
                        index = index + j - 1;
                        tmp = msg.Insert(index, " ");
                        oldItem.m_Msg.text = tmp;
                        break;
                    }
                }
            }

            oldItem.m_Rect.sizeDelta = new Vector2(960, oldItem.m_Msg.preferredHeight);

            // The child receives the unmodified stored string; the space inserted above stays on
            // the template only.
            m_InfinityScrollView.AddChild(m_InfinityScrollView.m_Prefabs[0].gameObject, m_Data.ElementAt(i));
            oldItem.m_Msg.text = string.Empty;
            oldItem.m_Msg.fontSize = 24;
            oldItem.m_Rect.sizeDelta = new Vector2(960, 27);
        }
    }

    /// <summary>
    /// Maps a message type to the hex color used in the color tag; other-user and unlisted types
    /// both get white.
    /// </summary>
    private string GetColor(ChatManager.eCHAT_MSG_TYPE msgType)
    {
        switch (msgType)
        {
            case ChatManager.eCHAT_MSG_TYPE.MSG_NOTICE:
                return "#FFB200";
            case ChatManager.eCHAT_MSG_TYPE.MSG_USER:
                return "#7BDEFF";
            case ChatManager.eCHAT_MSG_TYPE.MSG_OTHER_USER:
                return "#FFFFFF";
            default:
                return "#FFFFFF";
        }
    }
}
