using UnityEngine;

/// <summary>
/// Left half of the enchant screen: the tab row (UI_EnchantLeftTabMenu) and under it the board
/// of the chosen tab. The board shown is kept in the static m_CurrentGui, which the scroll items,
/// the network answers and the result popups refresh; it is null while no enchant screen is open.
/// </summary>
public class UI_EnchantLeftBoarder : UI_RightBorder1
{
    public const float WIDTH = 520f;

    public static UI_EnchantBaseBoard m_CurrentGui;

    public UI_EnchantLeftTabMenu m_TabMenu;

    /// <summary>
    /// loopCount is the caller's layout argument of the other borders; this board has a fixed
    /// width and reaches the bottom of its parent.
    /// </summary>
    public UI_EnchantLeftBoarder(GuiControl parent, TextureMgr.AlignOPT alignOpt, float marginx, float marginy, int loopCount)
        : base(parent, alignOpt, marginx, marginy, WIDTH, parent.ControlRt.height / SCALE - marginy)
    {
        mInfo1 = TaiManager.Instance.GetInfo("ios_img_shop_bg_new06_78%");

        m_TabMenu = new UI_EnchantLeftTabMenu(this);
        SetTap(Singleton<EnchantManager>.Instance.CurrentTap);
    }

    protected override void Init()
    {
        base.Init();
        mStartx = -mRect.width;
        SetAniPos();
    }

    /// <summary>The shown board as T, or null when another board (or none) is shown.</summary>
    public static T GetBorder<T>() where T : UI_EnchantBaseBoard
    {
        return m_CurrentGui as T;
    }

    /// <summary>
    /// Shows the board of the tab: the manager's tab and manufacture kind follow it (which drops
    /// the chosen materials when they change), the old board is destroyed and the new one built.
    /// </summary>
    public void SetTap(UI_EnchantLeftTabMenu.TapType tap)
    {
        EnchantManager mgr = Singleton<EnchantManager>.Instance;
        mgr.CurrentTap = tap;
        mgr.CurrentType = UI_EnchantLeftTabMenu.ToManufactType(tap);

        if (m_CurrentGui != null)
        {
            m_CurrentGui.DestroyCtrl(false);
            m_CurrentGui = null;
        }

        switch (tap)
        {
            case UI_EnchantLeftTabMenu.TapType.COMPOSE:
                m_CurrentGui = new UI_ComposeBorder(this);
                break;
            case UI_EnchantLeftTabMenu.TapType.ITEMSKILLUP:
                m_CurrentGui = new UI_ItemSkillBoard(this);
                break;
            case UI_EnchantLeftTabMenu.TapType.COMBINE:
                m_CurrentGui = new UI_CombineBoard(this);
                break;
            default:
                m_CurrentGui = new UI_EnchantBorder(this);
                break;
        }

        if (m_TabMenu != null)
        {
            m_TabMenu.Select(tap);
        }
        m_CurrentGui.Refresh();
    }

    public override void onDestroy()
    {
        base.onDestroy();
        m_CurrentGui = null;
    }
}

/// <summary>
/// Tab row over the enchant boards: enchant, compose, item skill level-up and combine.
/// </summary>
public class UI_EnchantLeftTabMenu : GuiControl
{
    public enum TapType
    {
        ENCHANT,
        COMPOSE,
        ITEMSKILLUP,
        COMBINE,
        MAX,
    }

    public static UI_EnchantLeftTabMenu Instance;

    private UI_EnchantLeftBoarder m_Boarder;
    private UI_EnchantLeftTab[] m_Tabs = new UI_EnchantLeftTab[(int)TapType.MAX];

    public UI_EnchantLeftTabMenu(UI_EnchantLeftBoarder parent)
    {
        m_Boarder = parent;
        OriginalInfo info = TextureMgr.AdjRect(parent.ControlRt, TextureMgr.AlignOPT.LEFT_TOP, 0f, 0f,
            UI_EnchantLeftBoarder.WIDTH, UI_EnchantBaseBoard.TAB_HEIGHT);
        Init(parent, info);

        float tabWidth = UI_EnchantLeftBoarder.WIDTH / (int)TapType.MAX;
        for (int i = 0; i < (int)TapType.MAX; ++i)
        {
            m_Tabs[i] = new UI_EnchantLeftTab(this, (TapType)i, tabWidth * i);
        }
        Instance = this;
    }

    /// <summary>The manufacture kind EnchantManager prices and limits the tab's board by.</summary>
    public static EnchantManager.MANUFACT_TYPE ToManufactType(TapType tap)
    {
        switch (tap)
        {
            case TapType.ENCHANT: return EnchantManager.MANUFACT_TYPE.MANUFACT_TYPE_ENCHANT;
            case TapType.COMPOSE: return EnchantManager.MANUFACT_TYPE.MANUFACT_TYPE_COMPOSE;
            case TapType.COMBINE: return EnchantManager.MANUFACT_TYPE.MANUFACT_TYPE_COMBINE;
            default: return EnchantManager.MANUFACT_TYPE.MANUFACT_TYPE_MAX;
        }
    }

    public static string GetTitleKey(TapType tap)
    {
        switch (tap)
        {
            case TapType.ENCHANT: return "SOURCECODE_2116";
            case TapType.COMPOSE: return "SOURCECODE_2168";
            case TapType.ITEMSKILLUP: return "SOURCECODE_2150";
            case TapType.COMBINE: return "SOURCECODE_2143";
            default: return string.Empty;
        }
    }

    public void Select(TapType tap)
    {
        for (int i = 0; i < m_Tabs.Length; ++i)
        {
            if (m_Tabs[i] != null)
            {
                m_Tabs[i].Clicked = (TapType)i == tap;
            }
        }
    }

    public void OnTab(TapType tap)
    {
        // A running effect waits for its answer before the board may change.
        if (UI_EnchantLeftBoarder.m_CurrentGui != null
            && UI_EnchantLeftBoarder.m_CurrentGui.GetCurrentEffectState() == UI_EnchantBaseBoard.eEFFECT_STATE.ING)
        {
            return;
        }
        if (Singleton<EnchantManager>.Instance.CurrentTap == tap && UI_EnchantLeftBoarder.m_CurrentGui != null)
        {
            return;
        }
        m_Boarder.SetTap(tap);
        if (UI_EnchantRightBoarder.Instance != null && UI_EnchantRightBoarder.Instance.m_ItemInventory != null)
        {
            UI_EnchantRightBoarder.Instance.m_ItemInventory.Refresh();
        }
    }

    public override void onDestroy()
    {
        base.onDestroy();
        if (Instance == this)
        {
            Instance = null;
        }
    }
}

/// <summary>One tab of UI_EnchantLeftTabMenu.</summary>
public class UI_EnchantLeftTab : Gui2ImgTextBtn
{
    private UI_EnchantLeftTabMenu.TapType m_Tap;
    private UI_EnchantLeftTabMenu m_Menu;

    public UI_EnchantLeftTab(UI_EnchantLeftTabMenu parent, UI_EnchantLeftTabMenu.TapType tap, float marginx)
        : base(parent, "ios_btn_tab_normal", "ios_btn_tab_click",
            Singleton<LocalizedMgr>.Instance.GetLocalText(UI_EnchantLeftTabMenu.GetTitleKey(tap)),
            "font20", Color.white, TextureMgr.AlignOPT.LEFT_TOP, marginx, 5f, ConstEHeader.EHTYPE.GUI_EVENT_NONE)
    {
        m_Tap = tap;
        m_Menu = parent;
    }

    public override void ClickAction()
    {
        base.ClickAction();
        m_Menu.OnTab(m_Tap);
    }
}
