/*
 * Filter keyword cell whose toggle mirrors LogMgrEX's on flag for that keyword, matched by index
 * between mFilterList and mFilterOnList.
 */
using UnityEngine;
using UnityEngine.UI;

public class UI_LogViewer_SelectCell : InfinityCell
{
    public UIText m_txtKeyword;
    public Toggle m_tglFilter;


    public override void SetData(params object[] data)
    {
        base.SetData(data);
        m_txtKeyword.text = data[0] as string;
        int index = 0;

        index = Singleton<LogMgrEX>.Instance.mFilterList.FindIndex(xe => xe.Equals(m_txtKeyword.text));

        // A keyword that is not found (index -1) or has no flag leaves the toggle as it was.
        if (index >= 0 && index < Singleton<LogMgrEX>.Instance.mFilterOnList.Count)
        {
            m_tglFilter.isOn = Singleton<LogMgrEX>.Instance.mFilterOnList[index];

        }
    }

    public void OnToggle()
    {
        int index = 0;
        index = Singleton<LogMgrEX>.Instance.mFilterList.FindIndex(xe => xe.Equals(m_txtKeyword.text));

        if (index >= 0 && index < Singleton<LogMgrEX>.Instance.mFilterOnList.Count)
        {
            // ToggleValue runs only when the toggle and the stored flag disagree, so a toggle that
            // already matches the flag changes nothing.
            if (m_tglFilter.isOn != Singleton<LogMgrEX>.Instance.mFilterOnList[index])
                Singleton<LogMgrEX>.Instance.ToggleValue(index);
        }
    }
}
