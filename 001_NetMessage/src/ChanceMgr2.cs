using UnityEngine;

/// <summary>
/// State of the old-GUI chance shop screen (UI_Chance): its top menu and menu depth, the kind of
/// box drawn last, the inventory slot of the item it gave, and whether the draw's particle effect
/// still plays (the result's buttons wait for it).
/// </summary>
public class ChanceMgr2 : Singleton<ChanceMgr2>
{
    public UI_ChanceMenuTop _menuTop;
    public ConstEHeader.LongPuttingMenuDepth CurDepth = ConstEHeader.LongPuttingMenuDepth.Root;
    public ChanceShop.DropType ItemDropType = ChanceShop.DropType.TYPE_CLUB;
    public short DropItemInvenIndex = -1;
    public bool CheckOpenResult = false;

    private bool m_bDropProcessing = false;

    /// <summary>True while the draw's particle effect plays over the result.</summary>
    public bool IsDropProcessing()
    {
        return m_bDropProcessing;
    }

    /// <summary>A draw's particle effect starts: the result's buttons wait until ChanceResult.</summary>
    public void StartDrop()
    {
        m_bDropProcessing = true;
        CheckOpenResult = false;
    }

    /// <summary>The particle effect ended: its control goes and the result may be used.</summary>
    public void ChanceResult()
    {
        m_bDropProcessing = false;
        ChanceShopDataManager data = Singleton<ChanceShopDataManager>.Instance;
        if (data.m_ParticleBase != null)
        {
            data.m_ParticleBase.Destroy(false);
            data.m_ParticleBase = null;
        }
    }

    /// <summary>
    /// Opens the lucky box shop, the chance screen (UI_Chance: its board lists the boxes, ChanceShopBase)
    /// on the canvas; the draws' results and effects show over it.
    /// </summary>
    public UI_Chance Open()
    {
        GuiManager.Instance.Canvas.DestroyAll();
        CEngine.Instance.GAMESTATE = ConstEHeader.eGAMESTATE.CHANCE_MGR;
        CurDepth = ConstEHeader.LongPuttingMenuDepth.Root;
        UIManager.Instance.SetSwitchGUIEnable(UIManager.eGUIType.OLDGUI, true);
        return new UI_Chance(GuiManager.Instance.Canvas);
    }

    /// <summary>
    /// The lobby scene hands the chance shop's events here (SceneMainMenu.onUIEvent): the chance
    /// buttons of the menus and alarms open the shop (a chance shop alarm's go button raises
    /// EH_GUI_BACKTO_SCENE_CHANCESHOP); its back button and back key (EH_MULTI_SELECT) go back to the lobby, and
    /// a refused draw's box gives the input back to its board.
    /// True when the event was the chance shop's.
    /// </summary>
    public static bool OnUIEvent(ConstEHeader.EHTYPE eventHeader, string args)
    {
        switch (eventHeader)
        {
            case ConstEHeader.EHTYPE.EH_MOVE_CHANCE:
            case ConstEHeader.EHTYPE.UI_CHANCESHOP:
            case ConstEHeader.EHTYPE.EH_GUI_BACKTO_SCENE_CHANCESHOP:
                Instance.Open();
                return true;
            case ConstEHeader.EHTYPE.EH_MULTI_SELECT:
                (CSceneMgr.Instance.CurrentScene as SceneMainMenu).ShowLobby();
                return true;
            case ConstEHeader.EHTYPE.UI_MESSAGE_BOX_ON_SOCKET_ERROR_6_INT_GAME_END:
                // a refused draw's box (uGUI, which alone took the input for it) closed: the board takes it again
                if (Singleton<ChanceShopDataManager>.Instance.m_CurrentChanceShopBase == null)
                    return false;
                Singleton<ChanceShopDataManager>.Instance.m_CurrentChanceShopBase.OnReflesh();
                return true;
        }
        return false;
    }
}
