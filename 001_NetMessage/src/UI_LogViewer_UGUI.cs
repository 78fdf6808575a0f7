/*
 * Log viewer screen that switches one scroll controller between filter mode, which lists filter
 * keywords and fills the dropdown, and log mode, which shows LogMgrEX's mViewLogList built by
 * MakeList. Each way into log mode shows Back, hides Go, sets the controller state and then loads
 * the list, while searching inside log mode jumps to the next match instead of rebuilding.
 */
using UnityEngine;
using UnityEngine.UI;

public class UI_LogViewer_UGUI : UIBase
{
    public Dropdown m_DropDownFilter;
    public InputField m_bInfutFieldFinder;
    public Button m_btnGo;
    public Button m_btnBack;
    public UI_LogViewer_ScrollViewController m_UI_LogViewer_ScrollViewController;
    private gs.LOGEX_STATE m_eState;


    public override void Initalize(params object[] obj)
    {
        m_eState = gs.LOGEX_STATE.LOGEX_STATE_FILTER;
        base.Initalize(obj);
        SetList();       
    }

    
    public void SetList()
    {
        m_btnGo.gameObject.SetActive(true);
        m_btnBack.gameObject.SetActive(false);
        m_eState = gs.LOGEX_STATE.LOGEX_STATE_FILTER;
        // The state is set before Data and ReLoadData because the controller's AddChild picks the
        // prefab by state.
        m_UI_LogViewer_ScrollViewController.SetState(m_eState);
        m_UI_LogViewer_ScrollViewController.Data = Singleton<LogMgrEX>.Instance.mFilterList;
        m_UI_LogViewer_ScrollViewController.ReLoadData(true);

        m_DropDownFilter.ClearOptions();
        m_DropDownFilter.AddOptions(Singleton<LogMgrEX>.Instance.mFilterList);
    }

    public void OnFilteredLog()
    {
        m_btnGo.gameObject.SetActive(false);
        m_btnBack.gameObject.SetActive(true);
        m_eState = gs.LOGEX_STATE.LOGEX_STATE_LOG;
        m_UI_LogViewer_ScrollViewController.SetState(m_eState);

        // MakeList gets an empty keyword here; the keyword and dropdown paths pass their text
        // instead.
        Singleton<LogMgrEX>.Instance.MakeList(string.Empty);
        m_UI_LogViewer_ScrollViewController.Data = Singleton<LogMgrEX>.Instance.mViewLogList;
        m_UI_LogViewer_ScrollViewController.ReLoadData(true);
        m_UI_LogViewer_ScrollViewController.ScrollView.MoveIndex(0, true);

    }

    public void OnFindFilterdLog()
    {
        // Filter View On 상태
        if (m_eState == gs.LOGEX_STATE.LOGEX_STATE_FILTER)
        {
            m_btnGo.gameObject.SetActive(false);
            m_btnBack.gameObject.SetActive(true);
            m_eState = gs.LOGEX_STATE.LOGEX_STATE_LOG;
            m_UI_LogViewer_ScrollViewController.SetState(m_eState);

            // The typed keyword is switched on in LogMgrEX before MakeList builds the list from
            // it.
            Singleton<LogMgrEX>.Instance.ToggleValue(m_bInfutFieldFinder.text, true);

            Singleton<LogMgrEX>.Instance.MakeList(m_bInfutFieldFinder.text);
            m_UI_LogViewer_ScrollViewController.Data = Singleton<LogMgrEX>.Instance.mViewLogList;
            m_UI_LogViewer_ScrollViewController.ReLoadData(true);
            m_UI_LogViewer_ScrollViewController.ScrollView.MoveIndex(0, true);


        }
        //Filterd Log 상태에서 키워드 입력
        else
        {
            // The find text is set before ReLoadData so the cells recompute their match flags; the
            // search starts from the scroll view's current index.
            m_UI_LogViewer_ScrollViewController.SetFindStr(m_bInfutFieldFinder.text);
            int logindex = Singleton<LogMgrEX>.Instance.FindLogIndex(m_bInfutFieldFinder.text, m_UI_LogViewer_ScrollViewController.ScrollView.CurIndex);
            // When FindLogIndex returns -1, the list and scroll position stay unchanged.
            if (logindex == -1)
                return;
            m_UI_LogViewer_ScrollViewController.ReLoadData(false);
            m_UI_LogViewer_ScrollViewController.ScrollView.MoveIndex(logindex, true);
        }
    }

    public void OnDropFilter()
    {
        m_btnGo.gameObject.SetActive(false);
        m_btnBack.gameObject.SetActive(true);
        m_eState = gs.LOGEX_STATE.LOGEX_STATE_LOG;
        m_UI_LogViewer_ScrollViewController.SetState(m_eState);

        // The dropdown's caption text serves as the keyword, the same way the typed text does in
        // OnFindFilterdLog.
        Singleton<LogMgrEX>.Instance.ToggleValue(m_DropDownFilter.captionText.text, true);
        Singleton<LogMgrEX>.Instance.MakeList(m_DropDownFilter.captionText.text);
        m_UI_LogViewer_ScrollViewController.Data = Singleton<LogMgrEX>.Instance.mViewLogList;
        m_UI_LogViewer_ScrollViewController.ReLoadData(true);
        m_UI_LogViewer_ScrollViewController.ScrollView.MoveIndex(0, true);
    }

    /// <summary>
    /// Back returns to filter mode through SetList, which also clears the find text.
    /// </summary>
    public void OnBackFilter()
    {
        SetList();
    }

	public void Close()
	{		
		Pop(true);
    }

}
