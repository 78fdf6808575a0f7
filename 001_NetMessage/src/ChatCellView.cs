using UnityEngine;

/// <summary>
/// One chat row. It sizes the text from the chat font setting and grows the row height to fit, with
/// a fixed width of 960.
/// </summary>
public class ChatCellView : InfinityCell
{
    string m_Data;
    public RectTransform m_Rect;
    public UIText m_Msg;

    public override void SetData(params object[] data)
    {
        base.SetData(data);

        m_Data = data[0] as string;

        m_Msg.text = m_Data;

        if (UI_Chat_UGUI.m_CurrentSize == UI_Chat_UGUI.eFontSize.Large)
        {
            m_Msg.fontSize = 36;
        }
        else if (UI_Chat_UGUI.m_CurrentSize == UI_Chat_UGUI.eFontSize.Middle)
        {
            m_Msg.fontSize = 30;
        }
        else if (UI_Chat_UGUI.m_CurrentSize == UI_Chat_UGUI.eFontSize.Small)
        {
            m_Msg.fontSize = 24;
        }

        // 텍스트가 최대 Width보다 커 질 경우 text에 Space 추가 한다.
        if (m_Msg.preferredWidth > m_Msg.rectTransform.sizeDelta.x)
        {
            int index = Mathf.Min(50, m_Data.Length - 8);

            // Measures the first 50 characters (a shorter line whole) with a closing tag added, then
            // adds characters one at a time until the line overflows.
            string tmp = m_Data.Substring(0, index) + "</color>";
            string tmp2 = m_Data.Substring(index, m_Data.Length - index - 8);
            char[] token = tmp2.ToCharArray();

            for (int i = 0; i < token.Length; i++)
            {
                tmp += token[i];

                m_Msg.text = tmp;

                if (m_Msg.preferredWidth > m_Msg.rectTransform.sizeDelta.x)
                {
                    // The space goes one character before the overflow point. For example,
                    // overflow at i = 10 inserts it at index 59 of the original string.
                    index = index + i - 1;
                    tmp = m_Data.Insert(index, " ");
                    m_Msg.text = tmp;
                    break;
                }
            }
        }

        m_Rect.sizeDelta = new Vector2(960, m_Msg.preferredHeight);
    }
}
