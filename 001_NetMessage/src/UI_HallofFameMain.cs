/*
 * Hall of fame screen with two tabs, fame and record. m_eHFTap holds the active tab and starts at
 * HALL_OF_TAP_MAX, so OnUpdate, Reflesh and OnReflesh forward to nothing until SetTap or
 * SetTapRecord has picked a tab. Picking a tab hides both panels and shows the one indexed by the
 * tab value. It then initialises that tab's child view, stores the tab and switches its toggle on.
 * Closing, by button or by back swipe, stops coroutines, deletes the hall-of-fame models and
 * returns to the main scene.
 */
using UnityEngine;

#region Exception
public class UI_HallofFameMain : UIBase
{

    #region Data
    /// <summary>
    /// Tab values are used as indexes into m_objMainUI and m_tglTap, which default to two entries,
    /// so each tab value used must be below their length.
    /// </summary>
    private gs.HALL_OF_TAP m_eHFTap = gs.HALL_OF_TAP.HALL_OF_TAP_MAX;
    public GameObject[] m_objMainUI = new GameObject[2];
    public UI_HallofFame_FameMain m_UI_HallofFame_FameMain;
    public UI_HallofFame_RecordMain m_UI_HallofFame_RecordMain;
    public UnityEngine.UI.Toggle[] m_tglTap = new UnityEngine.UI.Toggle[2];
    #endregion


    #region Init
    /// <summary>
    /// Both Init overloads just select the given tab; SetTapRecord is the way to open the record
    /// tab on a given record type.
    /// </summary>
    public void Init(gs.HALL_OF_TAP type = gs.HALL_OF_TAP.HALL_OF_TAP_FAME)
    {
        SetTap(type);
    }

    public void Init(gs.HALL_OF_TAP type = gs.HALL_OF_TAP.HALL_OF_TAP_RECORD, NetMessage.eHALL_OF_RECORD recordType = NetMessage.eHALL_OF_RECORD.HALL_OF_RECORD_MAX)
    {
        SetTap(type);
    }
    #endregion


    #region Update
    public override void OnUpdate()
    {
        base.OnUpdate();

        switch (m_eHFTap)
        {
            case gs.HALL_OF_TAP.HALL_OF_TAP_FAME:
                {
                    m_UI_HallofFame_FameMain.OnUpdate();
                }
                break;
            case gs.HALL_OF_TAP.HALL_OF_TAP_RECORD:
                {
                    m_UI_HallofFame_RecordMain.OnUpdate();
                }
                break;
            default:
                {

                }
                break;
        }
    }

    /// <summary>
    /// Reflesh forwards to the active child's Reflesh, while OnReflesh below forwards to the
    /// child's OnReflesh and then to the base.
    /// </summary>
    public void Reflesh()
    {
        switch (m_eHFTap)
        {
            case gs.HALL_OF_TAP.HALL_OF_TAP_FAME:
                {
                    m_UI_HallofFame_FameMain.Reflesh();
                }
                break;
            case gs.HALL_OF_TAP.HALL_OF_TAP_RECORD:
                {
                    m_UI_HallofFame_RecordMain.Reflesh();
                }
                break;
            default:
                {

                }
                break;
        }
    }

    #endregion


    #region UIBase
    public override void OnReflesh()
    {
        switch (m_eHFTap)
        {
            case gs.HALL_OF_TAP.HALL_OF_TAP_FAME:
                {
                    m_UI_HallofFame_FameMain.OnReflesh();
                }
                break;
            case gs.HALL_OF_TAP.HALL_OF_TAP_RECORD:
                {
                    m_UI_HallofFame_RecordMain.OnReflesh();
                }
                break;
            default:
                {

                }
                break;
        }

        base.OnReflesh();
    }

    #endregion


    #region Logic
    public void SetTapRecord(NetMessage.eHALL_OF_RECORD tap)
    {
        // Unlike SetTap, this passes the record type on to the record view's Init.
        for (int i = 0; i < m_objMainUI.Length; i++)
        {
            m_objMainUI[i].SetActive(false);
        }

        m_objMainUI[(int)gs.HALL_OF_TAP.HALL_OF_TAP_RECORD].SetActive(true);
        m_UI_HallofFame_RecordMain.Init(tap);

        m_eHFTap = gs.HALL_OF_TAP.HALL_OF_TAP_RECORD;
        m_tglTap[(int)gs.HALL_OF_TAP.HALL_OF_TAP_RECORD].isOn = true;
    }

    public void SetTap(gs.HALL_OF_TAP tap)
    {
        for (int i = 0; i < m_objMainUI.Length; i++)
        {
            m_objMainUI[i].SetActive(false);
        }

        m_objMainUI[(int)tap].SetActive(true);
        switch (tap)
        {
            case gs.HALL_OF_TAP.HALL_OF_TAP_FAME:
                {
                    // The fame view starts from request sequence 0, the first page.
                    m_UI_HallofFame_FameMain.Init(0);
                }
                break;
            case gs.HALL_OF_TAP.HALL_OF_TAP_RECORD:
                {
                    m_UI_HallofFame_RecordMain.Init();
                }
                break;
           default:
                {

                }
                break;
        }

        m_eHFTap = tap;
        m_tglTap[(int)tap].isOn = true;
    }

    public void OnFameTap()
    {
        // A toggle turning off and a reselection of the active tab are both ignored, so SetTap
        // runs once per real switch.
        if (m_tglTap[(int)gs.HALL_OF_TAP.HALL_OF_TAP_FAME].isOn == false)
            return;

        if (m_eHFTap == gs.HALL_OF_TAP.HALL_OF_TAP_FAME)
            return;

        SetTap(gs.HALL_OF_TAP.HALL_OF_TAP_FAME);
    }

    public void OnRecordTap()
    {
        if (m_tglTap[(int)gs.HALL_OF_TAP.HALL_OF_TAP_RECORD].isOn == false)
            return;

        if (m_eHFTap == gs.HALL_OF_TAP.HALL_OF_TAP_RECORD)
            return;

        SetTap(gs.HALL_OF_TAP.HALL_OF_TAP_RECORD);
    }

    public void OnClose()
    {
        // Same steps as OnBackButton below: stop coroutines, delete the models, then leave for the
        // main scene.
        StopAllCoroutines();
        Singleton<HallOfFameManager>.Instance.DelModels();
        CSceneMgr.Instance.UIEvent(ConstEHeader.EHTYPE.UI_GOTOMAIN, string.Empty);
    }
    #endregion

    #region SwipeBack

    public override bool OnBackButton()
    {
        StopAllCoroutines();
        Singleton<HallOfFameManager>.Instance.DelModels();
        CSceneMgr.Instance.UIEvent(ConstEHeader.EHTYPE.UI_GOTOMAIN, string.Empty);
        return true;
    }

    public override void OnExit()
    {
        base.OnExit();
        
    }
    #endregion
}
#endregion
