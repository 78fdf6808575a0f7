/*
 * Log line cell: data[0] is the text, and data[1], which must be a boxed bool, sets the toggle
 * that marks a search match.
 */
using UnityEngine;
using UnityEngine.UI;

public class UI_LogViewer_LogCell : InfinityCell
{
    public UIText m_txtKeyword;
    public Toggle m_tglSelected;


    public override void SetData(params object[] data)
    {
        base.SetData(data);
        m_txtKeyword.text = data[0] as string;
        bool isSelect = (bool)data[1];
        OnSelect(isSelect);

    }

    public void OnSelect(bool selectCell)
    {
        if (m_tglSelected.isOn == selectCell)
            return;

        m_tglSelected.isOn = selectCell;
    }
}
