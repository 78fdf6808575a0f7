/*
 * Builds the hall-of-fame top menu: a back button plus up to two tab buttons, fame and record,
 * depending on which ones HallOfFameManager reports as active. The constructor registers the
 * static Instance and picks the opening tab. Unless a record list panel is already open, it then
 * sets the background, switches the manager's state and requests the matching member list over the
 * network. Each tab's ClickAction uses that static Instance to clear the other tab's highlight,
 * deletes the other view's content and requests its own list when its panel is not open.
 * Destroying the menu deletes the manager's models.
 */
using NetMessage;

public class UI_HallOfFameMenuTop : UI_MenuTop
{
    /// <summary>
    /// Set by the constructor and read by the tab buttons in ClickAction, so the menu must exist
    /// before any tab is clicked.
    /// </summary>
    public static UI_HallOfFameMenuTop Instance = null;

    public UI_HallOfFameMain   m_UI_HallOfFameMain = null;
    public UI_HallOfFameRecord m_UI_HallOfFameRecord = null;

    public UI_HallOfFameMenuTop(GuiControl parent)
        : base(parent)
    {
        Instance = this;

        CEngine.Instance.GAMESTATE = ConstEHeader.eGAMESTATE.GameExplain;

        // RECORD is the default, so when neither tab is active no tab buttons are made, but the
        // record state and request below still run.
        eActiveType aActiveType = eActiveType.RECORD;

        bool bIsActiveHallOfFameButton = Singleton<HallOfFameManager>.Instance.IsAcitveHallOfFameButton();
        bool bIsActiveHallOfRecordButton = Singleton<HallOfFameManager>.Instance.IsAcitveHallOfRecordButton();

        // With both tabs active, fame sits at 120 and record at 250. When only one tab is active,
        // it takes the 120 slot.
        float marginx_First = 100;
        float marginx_Between_X = 20;
        float marginx_Between_Y = 150;
        UI_MainMenuTopBtn aUI_MainMenuTopBtn = new UI_MainMenuTopBackBtn(this, "SOURCECODE_234", ConstEHeader.EHTYPE.MainMenu);

        if (bIsActiveHallOfFameButton == true && bIsActiveHallOfRecordButton == true)
        {
            m_UI_HallOfFameMain = new UI_HallOfFameMain(this, "SOURCECODE_2094", ConstEHeader.EHTYPE.GameExplain, marginx_First + marginx_Between_X);
            m_UI_HallOfFameRecord = new UI_HallOfFameRecord(this, "SOURCECODE_2095", ConstEHeader.EHTYPE.GameExplain, marginx_First + marginx_Between_Y);

            m_UI_HallOfFameMain.Clicked = true;

            aActiveType = eActiveType.FAME;
        }
        else if (bIsActiveHallOfFameButton == true && bIsActiveHallOfRecordButton == false)
        {
            m_UI_HallOfFameMain = new UI_HallOfFameMain(this, "SOURCECODE_2094", ConstEHeader.EHTYPE.GameExplain, marginx_First + marginx_Between_X);

            m_UI_HallOfFameMain.Clicked = true;

            aActiveType = eActiveType.FAME;
        }
        else if (bIsActiveHallOfFameButton == false && bIsActiveHallOfRecordButton == true)
        {
            m_UI_HallOfFameRecord = new UI_HallOfFameRecord(this, "SOURCECODE_2095", ConstEHeader.EHTYPE.GameExplain, marginx_First + marginx_Between_X);

            m_UI_HallOfFameRecord.Clicked = true;

            aActiveType = eActiveType.RECORD;
        }

        //Bg
        if (UI_HallOfFameListRecordPanel.Instance == null)
        {
            Singleton<BGUIMgr>.Instance.SetBG(TaiManager.Instance.GetInfo("ui_main_back_famerecord"), BGPRIORITY.GATE);

            if (aActiveType == eActiveType.FAME)
            {
                Singleton<HallOfFameManager>.Instance.m_HallOfFameState = HallOfFameState.MAIN;
                // Record content is deleted before the fame list is loaded so that the two views
                // are not shown together.
                Singleton<HallOfFameManager>.Instance.DeleteHallOfFameRecord();

                if (UI_HallOfFameListMainPanel.Instance == null)
                {
                    Singleton<BGUIMgr>.Instance.SetBG(TaiManager.Instance.GetInfo("ui_main_back_famerecord"), BGPRIORITY.GATE);

                    Singleton<HallOfFameManager>.Instance.InitHallOfFameMainData();

                    // Requests the fame member list with argument 0, the same call the fame tab
                    // makes.
                    Singleton<CNetwork>.Instance.GAME_REQ_HOLE_OF_FAME_MEMBER_LIST(0);
                }
            }
            else if (aActiveType == eActiveType.RECORD)
            {
                Singleton<HallOfFameManager>.Instance.m_HallOfFameState = HallOfFameState.RECORD;

                Singleton<HallOfFameManager>.Instance.InitHallOfFameRecordData();

                // The record list is requested for the month currently held in HallOfFameManager.
                Singleton<CNetwork>.Instance.GAME_REQ_HOLE_OF_RECORD_MEMBER_LIST(Singleton<HallOfFameManager>.Instance.m_nNowRecordMonth);
            }
        }
    }
    

    public override void onDestroy()
    {
        Singleton<HallOfFameManager>.Instance.DelModels();

        base.onDestroy();
    }

    public override bool OnKeyEvent(KeyEvent e)
    {
        // Releasing the back key or gamepad button 0 returns to the main menu only while a fame or
        // record list panel is open. The key is reported as handled either way.
        if (KeyEventType.BackKey_Up == e.keyType
            || KeyEventType.GamepadButton0_Up == e.keyType)
        {
            if (UI_HallOfFameListMainPanel.Instance != null || UI_HallOfFameListRecordPanel.Instance != null)
                CSceneMgr.Instance.UIEvent(ConstEHeader.EHTYPE.MainMenu);

            return true;
        }
        return false;
    }
}

public class UI_HallOfFameMain : UI_MainMenuTopBtn
{
    /// <summary>
    /// The marginx argument sets the button's horizontal position; -340 is used when none is given.
    /// </summary>
    public UI_HallOfFameMain(GuiControl parent, string btnName, ConstEHeader.EHTYPE eType = ConstEHeader.EHTYPE.GameExplain, float marginx = -340)
        : base(parent, "fame_icon_bt_off", "fame_icon_bt_on", btnName, TextureMgr.AlignOPT.LEFT_TOP, marginx, 0, eType)
    {
    }

    public override void ClickAction()
    {
        Singleton<HallOfFameManager>.Instance.m_HallOfFameState = HallOfFameState.MAIN;

        // The record tab may not exist when only the fame tab is active, so it is checked before
        // its highlight is cleared.
        if (UI_HallOfFameMenuTop.Instance.m_UI_HallOfFameRecord != null)
            UI_HallOfFameMenuTop.Instance.m_UI_HallOfFameRecord.Clicked = false;
        UI_HallOfFameMenuTop.Instance.m_UI_HallOfFameMain.Clicked = true;

        Singleton<HallOfFameManager>.Instance.DeleteHallOfFameRecord();

        if (UI_HallOfFameListMainPanel.Instance == null)
        {
            Singleton<BGUIMgr>.Instance.SetBG(TaiManager.Instance.GetInfo("ui_main_back_famerecord"), BGPRIORITY.GATE);

            Singleton<HallOfFameManager>.Instance.InitHallOfFameMainData();

            Singleton<CNetwork>.Instance.GAME_REQ_HOLE_OF_FAME_MEMBER_LIST(0);
        }

        base.ClickAction();
    }
}

public class UI_HallOfFameRecord : UI_MainMenuTopBtn
{
    public UI_HallOfFameRecord(GuiControl parent, string btnName, ConstEHeader.EHTYPE eType = ConstEHeader.EHTYPE.GameExplain, float marginx = -340)
        : base(parent, "record_icon_bt_off", "record_icon_bt_on", btnName, TextureMgr.AlignOPT.LEFT_TOP, marginx, 0, eType)
    {
    }

    public override void ClickAction()
    {
        Singleton<HallOfFameManager>.Instance.m_HallOfFameState = HallOfFameState.RECORD;

        UI_HallOfFameMenuTop.Instance.m_UI_HallOfFameRecord.Clicked = true;
        if (UI_HallOfFameMenuTop.Instance.m_UI_HallOfFameMain != null)
            UI_HallOfFameMenuTop.Instance.m_UI_HallOfFameMain.Clicked = false;

        // The state, the highlights and the fame content are all switched before the load check.
        // While the player's own record data is still loading, the click therefore changes tabs
        // but sends no request and skips the base click action.
        Singleton<HallOfFameManager>.Instance.DeleteHallOfFameMain();

        if (Singleton<HallOfFameManager>.Instance.m_bMyRecordDataLoadEnd == false)
            return;

        // The background, the record data reset and the request happen only when no record list
        // panel is already open.
        if (UI_HallOfFameListRecordPanel.Instance == null)
        {
            Singleton<BGUIMgr>.Instance.SetBG(TaiManager.Instance.GetInfo("ui_main_back_famerecord"), BGPRIORITY.GATE);

            Singleton<HallOfFameManager>.Instance.InitHallOfFameRecordData();

            Singleton<CNetwork>.Instance.GAME_REQ_HOLE_OF_RECORD_MEMBER_LIST(Singleton<HallOfFameManager>.Instance.m_nNowRecordMonth);
        }
        base.ClickAction();
    }
}
