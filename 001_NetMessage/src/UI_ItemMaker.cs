using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Item workshop screen (uGUI): one window per manufacture kind (enchant, overflow, compose,
/// combine) beside the inventory window the materials are picked from. EnchantManager holds the
/// chosen main item and materials and sends the requests; it reaches this screen through
/// m_UI_ItemMaker while the screen is open, and the answers come back through OnResultAni and
/// OnDoneAction.
/// </summary>
public class UI_ItemMaker : UIBase
{
    public const string PREFAB = "ItemMaker/UI_ItemMaker";

    public UIText m_txtTitle;
    public Button m_btnEnchant;
    public Button m_btnOverflow;
    public Button m_btnCompose;
    public Button m_btnCombine;
    public Button m_btnClose;

    public UI_ItemMakerEnchantWindow mEnchantWindow;
    public UI_ItemMakerOverflowWindow mOverflowWindow;
    public UI_ItemMakerComposeWindow mComposeWindow;
    public UI_ItemMakerCombineWindow mCombineWindow;
    public UI_ItemMakerInvenWindow m_InvenWindow;

    /// <summary>The count popup of a use item (UI_ItemMakerInvenEnchantUseItemSelectPopup).</summary>
    public GameObject m_objMakerInvenUseItemView;
    public UI_ItemMakerInvenEnchantUseItemSelectPopup m_UseItemSelectPopup;

    private bool m_bListener;

    /// <summary>
    /// Opens the workshop on a kind with a main item (null: the player picks it in the inventory
    /// window).
    /// </summary>
    public static UI_ItemMaker Open(EnchantManager.MANUFACT_TYPE type, InvenEquipmentItem mainItem)
    {
        EnchantManager mgr = Singleton<EnchantManager>.Instance;
        mgr.MainItem = null;
        mgr.MaterialItems.Clear();
        mgr.AssistItems.Clear();
        mgr.CombineMaterials.Clear();

        UI_ItemMaker ui = UIManager.Instance.Push<UI_ItemMaker>(PREFAB, true);
        ui.ShowCategory(type);
        if (mainItem != null)
        {
            ui.OnSelectInvenItem(mainItem);
        }
        return ui;
    }

    public override void OnEnter()
    {
        base.OnEnter();
        Singleton<EnchantManager>.Instance.m_UI_ItemMaker = this;
        if (!m_bListener)
        {
            m_bListener = true;
            if (m_btnEnchant != null) m_btnEnchant.onClick.AddListener(() => ShowCategory(EnchantManager.MANUFACT_TYPE.MANUFACT_TYPE_ENCHANT));
            if (m_btnOverflow != null) m_btnOverflow.onClick.AddListener(() => ShowCategory(EnchantManager.MANUFACT_TYPE.MANUFACT_TYPE_OVERFLOW));
            if (m_btnCompose != null) m_btnCompose.onClick.AddListener(() => ShowCategory(EnchantManager.MANUFACT_TYPE.MANUFACT_TYPE_COMPOSE));
            if (m_btnCombine != null) m_btnCombine.onClick.AddListener(() => ShowCategory(EnchantManager.MANUFACT_TYPE.MANUFACT_TYPE_COMBINE));
            if (m_btnClose != null) m_btnClose.onClick.AddListener(() => OnBackButton());
        }
        CloseUseItemWindow();
    }

    public override void OnExit()
    {
        base.OnExit();
        EnchantManager mgr = Singleton<EnchantManager>.Instance;
        if (mgr.m_UI_ItemMaker == this)
        {
            mgr.m_UI_ItemMaker = null;
        }
        mgr.MaterialItems.Clear();
        mgr.AssistItems.Clear();
        mgr.CombineMaterials.Clear();
        mgr.MainItem = null;
    }

    public override void OnReflesh()
    {
        base.OnReflesh();
        RefreshMainItem();
    }

    public EnchantManager.MANUFACT_TYPE CurrentType
    {
        get { return Singleton<EnchantManager>.Instance.CurrentType; }
    }

    /// <summary>The window of a kind (null for MANUFACT_TYPE_MAX).</summary>
    public UI_ItemMakerWindowBase GetWindow(EnchantManager.MANUFACT_TYPE type)
    {
        switch (type)
        {
            case EnchantManager.MANUFACT_TYPE.MANUFACT_TYPE_ENCHANT: return mEnchantWindow;
            case EnchantManager.MANUFACT_TYPE.MANUFACT_TYPE_OVERFLOW: return mOverflowWindow;
            case EnchantManager.MANUFACT_TYPE.MANUFACT_TYPE_COMPOSE: return mComposeWindow;
            case EnchantManager.MANUFACT_TYPE.MANUFACT_TYPE_COMBINE: return mCombineWindow;
            default: return null;
        }
    }

    /// <summary>
    /// Shows the window of a kind. A change of kind drops the materials (EnchantManager.CurrentType)
    /// and keeps the main item when the new kind takes it.
    /// </summary>
    public void ShowCategory(EnchantManager.MANUFACT_TYPE type)
    {
        EnchantManager mgr = Singleton<EnchantManager>.Instance;
        mgr.CurrentType = type;
        mgr.AssistItems.Clear();
        mgr.CombineMaterials.Clear();
        CloseUseItemWindow();

        for (int i = 0; i < (int)EnchantManager.MANUFACT_TYPE.MANUFACT_TYPE_MAX; ++i)
        {
            UI_ItemMakerWindowBase w = GetWindow((EnchantManager.MANUFACT_TYPE)i);
            if (w != null)
            {
                w.gameObject.SetActive(i == (int)type);
            }
        }

        if (type == EnchantManager.MANUFACT_TYPE.MANUFACT_TYPE_OVERFLOW && mgr.MainItem != null && !mgr.CheckEnableMain(mgr.MainItem))
        {
            mgr.MainItem = null;
        }

        if (m_txtTitle != null)
        {
            m_txtTitle.text = Singleton<LocalizedMgr>.Instance.GetLocalText(GetTitleKey(type));
        }
        RefreshMainItem();
    }

    public static string GetTitleKey(EnchantManager.MANUFACT_TYPE type)
    {
        switch (type)
        {
            case EnchantManager.MANUFACT_TYPE.MANUFACT_TYPE_ENCHANT: return "SOURCECODE_2116";
            case EnchantManager.MANUFACT_TYPE.MANUFACT_TYPE_OVERFLOW: return "ItemMaker_Transcend";
            case EnchantManager.MANUFACT_TYPE.MANUFACT_TYPE_COMPOSE: return "SOURCECODE_2168";
            case EnchantManager.MANUFACT_TYPE.MANUFACT_TYPE_COMBINE: return "SOURCECODE_2143";
            default: return string.Empty;
        }
    }

    /// <summary>
    /// An inventory pick: with no main item it becomes the main item, otherwise (and always on the
    /// combine window, whose first pick is its base) a material of the shown kind. A worn or
    /// protected item, or one of another kind than the main item, is no material, as the enchant
    /// screen's material picks refuse it.
    /// </summary>
    public void OnSelectInvenItem(InvenEquipmentItem item)
    {
        EnchantManager mgr = Singleton<EnchantManager>.Instance;
        if (item == null)
        {
            return;
        }
        if (mgr.CurrentType == EnchantManager.MANUFACT_TYPE.MANUFACT_TYPE_COMBINE || (mgr.MainItem != null && mgr.MainItem != item))
        {
            if (Singleton<InvenManager>.Instance.IsEquipItem(item))
            {
                UIManager.Instance.OnYes(Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_2214"));
                return;
            }
            if (mgr.CurrentType != EnchantManager.MANUFACT_TYPE.MANUFACT_TYPE_COMBINE && mgr.MainItem.m_ItemType != item.m_ItemType)
            {
                UIManager.Instance.OnYes(Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_2151"));
                return;
            }
            if (item.m_EquipInven.itemLock == 1)
            {
                UIManager.Instance.OnYes(Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_2176"));
                return;
            }
        }
        if (mgr.CurrentType == EnchantManager.MANUFACT_TYPE.MANUFACT_TYPE_COMBINE)
        {
            mCombineWindow.AddItem(item);
            return;
        }
        if (mgr.MainItem == null)
        {
            SetMainItem(item);
            return;
        }
        if (mgr.MainItem == item)
        {
            SetMainItem(null);
            return;
        }
        UI_ItemMakerWindowBase w = GetWindow(mgr.CurrentType);
        if (w != null)
        {
            w.OnSelectMaterial(item);
        }
    }

    public void SetMainItem(InvenEquipmentItem item)
    {
        EnchantManager mgr = Singleton<EnchantManager>.Instance;
        mgr.MaterialItems.Clear();
        mgr.AssistItems.Clear();
        mgr.MainItem = item;   // the setter calls RefreshMainItem
    }

    /// <summary>The main item changed: the shown window and the inventory follow it.</summary>
    public void RefreshMainItem()
    {
        UI_ItemMakerWindowBase w = GetWindow(Singleton<EnchantManager>.Instance.CurrentType);
        if (w != null)
        {
            w.Refresh();
        }
        if (m_InvenWindow != null)
        {
            m_InvenWindow.OnRefresh();
        }
    }

    /// <summary>
    /// The server's answer of a kind that makes a new item (combine, overflow, compose): the
    /// inventory takes the result and gives up the materials (with the kind's result popup), and
    /// the windows show the new state.
    /// </summary>
    public void OnDoneAction(InvenEquipmentItem result)
    {
        EnchantManager mgr = Singleton<EnchantManager>.Instance;
        UI_ItemMakerWindowBase w = GetWindow(mgr.CurrentType);
        if (w != null)
        {
            w.OnResult(result);
        }
        switch (mgr.CurrentType)
        {
            case EnchantManager.MANUFACT_TYPE.MANUFACT_TYPE_OVERFLOW:
                mgr.UpdateOverflowItem();
                mgr.UpdateOverflow();
                break;
            case EnchantManager.MANUFACT_TYPE.MANUFACT_TYPE_COMPOSE:
                mgr.UpdateComposeItem();
                mgr.UpdateCompose();
                break;
            case EnchantManager.MANUFACT_TYPE.MANUFACT_TYPE_COMBINE:
                mgr.UpdateCombineItem();
                mgr.UpdateCombine();
                break;
        }
        RefreshMainItem();
    }

    /// <summary>The enchant answer arrived: the enchant window shows the new level.</summary>
    public void OnResultAni()
    {
        Singleton<EnchantManager>.Instance.UpdateSetItem();
        if (mEnchantWindow != null)
        {
            mEnchantWindow.OnResult(Singleton<EnchantManager>.Instance.MainItem);
        }
        Singleton<EnchantManager>.Instance.UpdateEnchant();
        RefreshMainItem();
    }

    public void OnShowEnchantUseWindow(InvenUseItem item)
    {
        if (m_objMakerInvenUseItemView != null)
        {
            m_objMakerInvenUseItemView.SetActive(true);
        }
        if (m_UseItemSelectPopup != null)
        {
            m_UseItemSelectPopup.gameObject.SetActive(true);
            m_UseItemSelectPopup.SetData(item);
        }
    }

    public void OnCloseEnchantUseWindow()
    {
        CloseUseItemWindow();
        RefreshMainItem();
    }

    public void CloseUseItemWindow()
    {
        if (m_objMakerInvenUseItemView != null)
        {
            m_objMakerInvenUseItemView.SetActive(false);
        }
        if (m_UseItemSelectPopup != null)
        {
            m_UseItemSelectPopup.gameObject.SetActive(false);
        }
    }

    public void OnRefreshAssistItem()
    {
        if (mCombineWindow != null)
        {
            mCombineWindow.Refresh();
        }
    }
}

/// <summary>
/// One kind's window of the workshop: the main item, the kind's summary (price, rate, exp ...)
/// and the start button, which asks EnchantManager to send the kind's request.
/// </summary>
public class UI_ItemMakerWindowBase : MonoBehaviour
{
    public UIText m_txtMainItem;
    public UIText m_txtInfo;
    public UIText m_txtPrice;
    public UIText m_txtResult;
    public Button m_btnStart;

    private bool m_bListener;

    protected virtual void Awake()
    {
        if (!m_bListener && m_btnStart != null)
        {
            m_bListener = true;
            m_btnStart.onClick.AddListener(OnStart);
        }
    }

    protected EnchantManager Mgr
    {
        get { return Singleton<EnchantManager>.Instance; }
    }

    /// <summary>The summary lines shown under the main item.</summary>
    public virtual string GetInfoText()
    {
        return string.Empty;
    }

    public virtual string GetPriceText()
    {
        return string.Empty;
    }

    /// <summary>Whether the start button may send now.</summary>
    public virtual bool CanStart()
    {
        return Mgr.MainItem != null;
    }

    public virtual void OnStart()
    {
    }

    public virtual void OnSelectMaterial(InvenEquipmentItem item)
    {
        if (Mgr.MaterialItems.Contains(item))
        {
            Mgr.MaterialItems.Remove(item);
        }
        else if (Mgr.MaterialItems.Count < Mgr.MAX_ENCHANT_INGR_COUNT)
        {
            Mgr.MaterialItems.Add(item);
        }
        Refresh();
    }

    public virtual void OnResult(InvenEquipmentItem result)
    {
        if (m_txtResult != null && result != null)
        {
            m_txtResult.text = ItemText(result);
        }
    }

    public virtual void Refresh()
    {
        if (m_txtMainItem != null)
        {
            m_txtMainItem.text = Mgr.MainItem != null ? ItemText(Mgr.MainItem) : string.Empty;
        }
        if (m_txtInfo != null)
        {
            m_txtInfo.text = GetInfoText();
        }
        if (m_txtPrice != null)
        {
            m_txtPrice.text = GetPriceText();
        }
        if (m_btnStart != null)
        {
            m_btnStart.interactable = CanStart();
        }
    }

    /// <summary>Name, enchant level and transcend grade of an item, as the windows show it.</summary>
    public static string ItemText(InvenEquipmentItem item)
    {
        if (item == null || item.m_Item == null)
        {
            return string.Empty;
        }
        string name = Singleton<LocalizedMgr>.Instance.GetLocalText(item.m_Item.m_strName);
        return string.Format("{0} +{1} ({2})", name, item.m_EquipInven.enchantInfo.enchantLevel, item.m_Trancsend.m_bytTranscendGrade);
    }

    public static string PriceText(NetMessage.eMONEY_TYPE type, int price)
    {
        return string.Format("{0} {1}", price, type);
    }
}

/// <summary>Enchant: material items and exp items raise the main item's level.</summary>
public class UI_ItemMakerEnchantWindow : UI_ItemMakerWindowBase
{
    public void AddIngrItem(InvenUseItem item)
    {
        if (item == null)
        {
            return;
        }
        Mgr.AssistItems.Add(item);
        Refresh();
    }

    public void RemoveIngrItem(InvenUseItem item)
    {
        if (item == null)
        {
            return;
        }
        for (int i = Mgr.AssistItems.Count - 1; i >= 0; --i)
        {
            if (Mgr.AssistItems[i].m_iItemID == item.m_iItemID)
            {
                Mgr.AssistItems.RemoveAt(i);
                break;
            }
        }
        Refresh();
    }

    public override string GetInfoText()
    {
        if (Mgr.MainItem == null)
        {
            return string.Empty;
        }
        return string.Format("EXP {0} / {1}  ({2})", Mgr.GetTotalEXPReal(), Mgr.GetNeedEXP(), Mgr.MaterialItems.Count + Mgr.AssistItems.Count);
    }

    public override string GetPriceText()
    {
        if (Mgr.MainItem == null)
        {
            return string.Empty;
        }
        return PriceText(Mgr.GetMoneyType(Mgr.MainItem.m_ItemType, Mgr.MainItem.m_Item.m_eItemGrade), Mgr.GetEnchantTryPrice(Mgr.MainItem.m_ItemType, Mgr.MainItem.m_Item.m_eItemGrade));
    }

    public override bool CanStart()
    {
        return Mgr.MainItem != null && (Mgr.MaterialItems.Count > 0 || Mgr.AssistItems.Count > 0)
            && !Mgr.IsMAXEnchantLV(Mgr.MainItem.m_EquipInven.enchantInfo.enchantLevel);
    }

    public override void OnStart()
    {
        if (CanStart())
        {
            // the balance is checked against the shown price, as the old window's try does
            Mgr.SendEnchant_Item(EnchantManager.eEnchantTYPE.NORMAL, Mgr.GetEnchantTryPrice(Mgr.MainItem.m_ItemType, Mgr.MainItem.m_Item.m_eItemGrade));
        }
    }
}

/// <summary>Overflow (transcend): one material raises the main item's transcend grade.</summary>
public class UI_ItemMakerOverflowWindow : UI_ItemMakerWindowBase
{
    public UI_ItemOverflowStepScrollView m_UI_ItemOverflowStepScrollView;

    public override void OnSelectMaterial(InvenEquipmentItem item)
    {
        Mgr.MaterialItems.Clear();
        Mgr.MaterialItems.Add(item);
        Refresh();
    }

    public void ReleaseIngrItem()
    {
        Mgr.MaterialItems.Clear();
        Refresh();
    }

    public void OnRefreshStepInfo()
    {
        if (m_UI_ItemOverflowStepScrollView != null)
        {
            m_UI_ItemOverflowStepScrollView.Refresh();
        }
        Refresh();
    }

    public override string GetInfoText()
    {
        if (Mgr.MainItem == null)
        {
            return string.Empty;
        }
        return string.Format("{0}  {1} ~ {2}", (int)Mgr.OverflowCurrentStep, Mgr.GetMinAddedAbility(), Mgr.GetMaxAddedAbility());
    }

    public override string GetPriceText()
    {
        if (Mgr.MainItem == null || Mgr.GetMainBaseInfo() == null)
        {
            return string.Empty;
        }
        return PriceText(Mgr.GetBaseCostType(), Mgr.GetBaseCostPrice());
    }

    public override bool CanStart()
    {
        return Mgr.MainItem != null && Mgr.IsEnableMain() && Mgr.GetMainBaseInfo() != null
            && (Mgr.OverflowType != eOVERFLOW_TYPE.eOVERFLOW_TYPE_NORMAL || Mgr.MaterialItems.Count > 0);
    }

    public override void OnStart()
    {
        if (CanStart())
        {
            // the balance is checked against the shown price: short, the shop opens for the rest
            int have = EnchantManager.GetMoney(Mgr.GetBaseCostType());
            if (have < Mgr.GetBaseCostPrice())
            {
                Singleton<InAppManager>.Instance.InAppOpen(Mgr.GetBaseCostType() == NetMessage.eMONEY_TYPE.MONEY_TYPE_GP ? InAppData.eCategory.CATEGORY_GP : InAppData.eCategory.CATEGORY_SP, Mgr.GetBaseCostPrice() - have, false);
                return;
            }
            Mgr.SendOverflow_Item();
        }
    }
}

/// <summary>Steps (grades) of the overflow window; MoveIndex shows a grade.</summary>
public class UI_ItemOverflowStepScrollView : InfinityScrollViewController
{
    public void Refresh()
    {
        m_Data.Clear();
        for (int i = (int)eOVERFLOW_GRADE.OVERFLOW_GRADE_STEP_FIRST; i < (int)eOVERFLOW_GRADE.OVERFLOW_GRADE_MAX; ++i)
        {
            m_Data.Add((eOVERFLOW_GRADE)i);
        }
        if (ScrollView != null)
        {
            ReLoadData();
        }
    }
}

/// <summary>Compose: one material re-rolls (or mixes into) an option slot of the main item.</summary>
public class UI_ItemMakerComposeWindow : UI_ItemMakerWindowBase
{
    public UIText m_txtSlot;

    public override void OnSelectMaterial(InvenEquipmentItem item)
    {
        Mgr.MaterialItems.Clear();
        Mgr.MaterialItems.Add(item);
        Refresh();
    }

    public void SetComposeSlot()
    {
        if (m_txtSlot != null)
        {
            m_txtSlot.text = Mgr.ComposeIndex.ToString();
        }
        Refresh();
    }

    /// <summary>A restore (revision) answer changed the main item's options.</summary>
    public void RefreshRevision()
    {
        Refresh();
    }

    // The compose the start sends: the one chosen, GP's by default.
    private EnchantManager.eComposeType ComposeType
    {
        get { return Mgr.CurrComposeType == EnchantManager.eComposeType.NONE ? EnchantManager.eComposeType.NORMAL : Mgr.CurrComposeType; }
    }

    /// <summary>The prices and rates of the GP and the star compose, filled as UI_ComposeBorder.Refresh fills them.</summary>
    public override void Refresh()
    {
        Mgr.CurrentComposePrice.Clear();
        Mgr.CurrentComposeRate.Clear();
        if (Mgr.MainItem != null && Mgr.MaterialItems.Count > 0)
        {
            NetMessage.EQUIPITEM mat = Mgr.MaterialItems[0].m_EquipInven;
            Mgr.CurrentComposePrice.Add(EnchantManager.eComposeType.NORMAL, Mgr.GetComposePrice(Mgr.MainItem.m_ItemType, (NetMessage.eITEM_RANK)mat.itemRank, NetMessage.eMONEY_TYPE.eMONEY_TYPE_GOLD));
            Mgr.CurrentComposePrice.Add(EnchantManager.eComposeType.VIP, Mgr.GetComposePrice(Mgr.MainItem.m_ItemType, (NetMessage.eITEM_RANK)mat.itemRank, NetMessage.eMONEY_TYPE.eMONEY_TYPE_CASH));
            Mgr.CurrentComposeRate.Add(EnchantManager.eComposeType.NORMAL, Mgr.GetComposeRate(Mgr.MainItem.m_ItemType, (NetMessage.eITEM_RANK)mat.itemRank, NetMessage.eMONEY_TYPE.eMONEY_TYPE_GOLD, mat.enchantInfo.enchantRank));
            Mgr.CurrentComposeRate.Add(EnchantManager.eComposeType.VIP, Mgr.GetComposeRate(Mgr.MainItem.m_ItemType, (NetMessage.eITEM_RANK)mat.itemRank, NetMessage.eMONEY_TYPE.eMONEY_TYPE_CASH, mat.enchantInfo.enchantRank));
        }
        base.Refresh();
    }

    public override string GetInfoText()
    {
        ComposeRate rate;
        return Mgr.CurrentComposeRate.TryGetValue(ComposeType, out rate) && rate != null ? string.Format("{0}%", (int)(rate.mRate * 100f)) : string.Empty;
    }

    public override string GetPriceText()
    {
        ComposePrice price;
        return Mgr.CurrentComposePrice.TryGetValue(ComposeType, out price) && price != null ? PriceText(price.mCostType, price.mCostValue) : string.Empty;
    }

    public override bool CanStart()
    {
        return Mgr.MainItem != null && Mgr.MaterialItems.Count > 0;
    }

    public override void OnStart()
    {
        if (CanStart())
        {
            Mgr.OnCompose(ComposeType);
        }
    }
}

/// <summary>Combine: two items of a rank (and an optional support item) make one of the next rank.</summary>
public class UI_ItemMakerCombineWindow : UI_ItemMakerWindowBase
{
    public void AddItem(InvenItemBase item)
    {
        if (item == null)
        {
            return;
        }
        if (item is InvenUseItem)
        {
            Mgr.CombineMaterials.Add(item);
        }
        else if (!Mgr.CombineMaterials.Contains(item) && Mgr.IsCombineEnableSelect(item))
        {
            Mgr.CombineMaterials.Add(item);
        }
        Refresh();
    }

    public void RemoveItem(InvenItemBase item)
    {
        Mgr.CombineMaterials.Remove(item);
        Refresh();
    }

    public override string GetInfoText()
    {
        return string.Format("{0} / {1}", Mgr.CombineMaterials.Count, Mgr.MAX_COMBINE_INGR_COUNT);
    }

    public override string GetPriceText()
    {
        if (Mgr.CombineMaterials.Count == 0)
        {
            return string.Empty;
        }
        int price = 0;
        NetMessage.eMONEY_TYPE type = NetMessage.eMONEY_TYPE.MONEY_TYPE_PERI;
        Mgr.GetCombinePrice(ref price, ref type);
        return PriceText(type, price);
    }

    public override bool CanStart()
    {
        return Mgr.CombineMaterials.Count >= Mgr.MAX_COMBINE_INGR_COUNT;
    }

    public override void OnStart()
    {
        if (CanStart())
        {
            Mgr.OnCombine();
        }
    }
}

/// <summary>
/// The equipment the workshop can use: clubs, golf bags and covers, the main item first, each on
/// a button whose touch picks it (UI_ItemMaker.OnSelectInvenItem).
/// </summary>
public class UI_ItemMakerInvenWindow : MonoBehaviour
{
    public UIText m_txtCount;

    private List<InvenEquipmentItem> m_Items = new List<InvenEquipmentItem>();
    private List<Button> m_Buttons = new List<Button>();

    public List<InvenEquipmentItem> Items
    {
        get { return m_Items; }
    }

    public void OnRefresh()
    {
        m_Items.Clear();
        InvenManager inven = Singleton<InvenManager>.Instance;
        for (InvenClubItem c = inven.GetFirstClubItem(); c != null; c = inven.GetNextClubItem())
        {
            m_Items.Add(c);
        }
        for (InvenGolfBagItem g = inven.GetFirstGolfBagItem(); g != null; g = inven.GetNextGolfBagItem())
        {
            m_Items.Add(g);
        }
        for (InvenCoverItem v = inven.GetFirstCoverItem(); v != null; v = inven.GetNextCoverItem())
        {
            m_Items.Add(v);
        }
        InvenEquipmentItem main = Singleton<EnchantManager>.Instance.MainItem;
        if (main != null && m_Items.Remove(main))
        {
            m_Items.Insert(0, main);
        }
        if (m_txtCount != null)
        {
            m_txtCount.text = m_Items.Count.ToString();
        }
        for (int i = m_Buttons.Count; i < m_Items.Count; ++i)
        {
            int index = i;
            GameObject cell = new GameObject("m_btnItem" + i);
            cell.transform.SetParent(transform, false);
            Button button = cell.AddComponent<Button>();
            button.onClick.AddListener(() => OnSelect(index));
            m_Buttons.Add(button);
        }
        for (int i = 0; i < m_Buttons.Count; ++i)
        {
            m_Buttons[i].gameObject.SetActive(i < m_Items.Count);
        }
    }

    public void OnSelect(int index)
    {
        if (index < 0 || index >= m_Items.Count)
        {
            return;
        }
        UI_ItemMaker maker = Singleton<EnchantManager>.Instance.m_UI_ItemMaker;
        if (maker != null)
        {
            maker.OnSelectInvenItem(m_Items[index]);
        }
    }
}
