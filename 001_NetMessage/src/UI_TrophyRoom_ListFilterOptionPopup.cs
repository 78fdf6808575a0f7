/*
 * Lets the player choose the trophy list filter. Toggles write the choice straight into
 * TrophyMgr's filter, while prefilter keeps the value from when the popup opened so cancelling can
 * restore it. OnExit runs on both OK and cancel. If the trophy room main UI is found, it clears
 * the selection when the filter changed, refilters the list and saves the filter to file.
 */
using UnityEngine;
using UnityEngine.UI;

using gs;

public class UI_TrophyRoom_ListFilterOptionPopup : UIBase
{
    TROPHY_LIST_FILTER filter;
    TROPHY_LIST_FILTER prefilter;
    public Toggle[] m_tglOption = new Toggle[3];

    // 객체 셋팅
    public override bool IsPopup { get { return true; } }

    public override void Initalize(params object[] obj)
    {
        base.Initalize(obj);
        filter = Singleton<TrophyMgr>.Instance.mTrophyListFilter;
        prefilter = filter;

        // The COUNT value is shown as the ALL toggle, but prefilter keeps COUNT, so the change
        // check in OnExit compares against COUNT.
        if (Singleton<TrophyMgr>.Instance.mTrophyListFilter == TROPHY_LIST_FILTER.TROPHY_LIST_FILTER_COUNT)
            filter = TROPHY_LIST_FILTER.TROPHY_LIST_FILTER_ALL;

        // The filter's integer value indexes m_tglOption directly, so it must fall within the
        // array the inspector assigns.
        m_tglOption[(int)filter].isOn = true;
    }

    public void OnToggle(int idx)
    {
        // Indexes up to 3 are cast to the enum and stored at once; larger indexes are ignored.
        if (idx <= 3)
        {
            Singleton<TrophyMgr>.Instance.mTrophyListFilter = (TROPHY_LIST_FILTER)idx;
        }
    }

    public void OnOK()
    {
        Pop(true);
    }

    public override void OnExit()
    {
        base.OnExit();

        UI_TrophyRoomMain popup = UIManager.Instance.GetUIBase<UI_TrophyRoomMain>();

        if (popup == null)
        {
            return;
        }

        // Only a real change from the opening value clears the selected trophy and resets the main
        // trophy view.
        if (prefilter != Singleton<TrophyMgr>.Instance.mTrophyListFilter)
        {
            popup.SelectedTrophy = null;
            popup.SetMainTrophy();
        }

        // The list is refiltered and the filter saved even when nothing changed.
        popup.m_UI_TrophyRoom_List.FilteringList(Singleton<TrophyMgr>.Instance.mTrophyListFilter);

        Singleton<TrophyMgr>.Instance.SaveFile_TrophyFilter();
    }

    public void OnCancel()
    {
        // The opening value is put back only when its integer value is 3 or less. OnExit then
        // refilters and saves whatever value is current.
        if ((int)prefilter <= 3)
            Singleton<TrophyMgr>.Instance.mTrophyListFilter = prefilter;

        Pop(true);
    }
}
