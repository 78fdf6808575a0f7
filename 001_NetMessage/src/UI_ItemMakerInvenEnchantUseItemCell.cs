/*
 * Acts as one cell in a scrolling list of usable inventory items offered as enchant or combine
 * materials. SetData stores the InvenUseItem, looks up its ItemBase for the icon and grade, and
 * shows the owned count. RefreshState rebuilds the selected badge and the disabled overlay from
 * EnchantManager state; it runs after SetData, after each click and every frame from Update.
 * Clicking an enabled cell in enchant or combine mode opens the item maker's use-item window and
 * does not change the selection directly, so the cell's selection always mirrors EnchantManager's
 * lists.
 */
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

public class UI_ItemMakerInvenEnchantUseItemCell : InfinityCell {

    public InvenUseItem m_Itembase;
    public Image m_imgBG;
    public Image m_imgItem;
    public UIText m_txtAmount;
    public UIGrade m_grade;
    public Toggle m_selfToggle;
    public GameObject m_objSelectedEnchant;
    public UIText m_txtSelectNumLv;
    public UIText m_txtSelectAddedEXP;
    public GameObject m_objUnabled;
    public Button m_btnthis;
    public bool m_bSelected;

    /// <summary>
    /// Recomputed by GetSelected in every RefreshState, so any write elsewhere only lasts until the
    /// next refresh or frame.
    /// </summary>
    private bool isSelected;
    /// <summary>
    /// Starts true so a cell counts as selectable before its first CheckEnableSelect; the default
    /// branch of that check sets it false for modes other than enchant and combine.
    /// </summary>
    private bool isEnableSelect=true;
    /// <summary>
    /// Localization key of the exception comment shown when a disabled cell is clicked; cleared on
    /// each SetData that finds its item.
    /// </summary>
    private string m_strExceptionText;
    private UIInvenItemInfo m_UIInvenItemInfo;

    public override void SetData(params object[] data)
    {
        base.SetData(data);
        {
            // A null first entry leaves the cell showing whatever it displayed before.
            if (data[0] == null)
            {
                return;
            }
        }

        m_Itembase = data[0] as InvenUseItem;

        // Display data comes from ItemManager by item ID; for an unknown ID the icon, grade and
        // count are left unchanged and RefreshState is skipped here, though Update still calls it.
        ItemBase item = Singleton<ItemManager>.Instance.GetItem(m_Itembase.m_iItemID);
        if (item == null)
            return;

        m_imgItem.sprite = UIManager.GetItemSprite(item);
        m_grade.SetGrade(item.m_eItemGrade);

        m_strExceptionText = string.Empty;

        // Shows the total count owned according to InvenManager, e.g. "x12", not the selected
        // count.
        m_txtAmount.text = string.Format("x{0}", Singleton<InvenManager>.Instance.GetUseItemCount(m_Itembase.m_iItemID));
        RefreshState();

    }

    /// <summary>
    /// Polling every frame keeps the badge and overlay in step with EnchantManager changes made by
    /// other cells or by the selection popup.
    /// </summary>
    void Update()
    {
        RefreshState();
    }

    public void OnSelectItem()
    {
        // Clicks are ignored while the item info panel held by this cell is active.
        if(m_UIInvenItemInfo != null &&  m_UIInvenItemInfo.IsActive())
            return;

        // A disabled cell only explains itself: it shows the stored exception text if there is
        // one, and plays no click sound.
        if (!isEnableSelect)
        {
            if (!string.IsNullOrEmpty(m_strExceptionText))
            {
                UIManager.Instance.OnYes(Singleton<LocalizedMgr>.Instance.GetLocalText(m_strExceptionText));
            }
            return;
        }

        switch (Singleton<EnchantManager>.Instance.CurrentType)
        {
            case EnchantManager.MANUFACT_TYPE.MANUFACT_TYPE_ENCHANT:
                {
                    if (Singleton<EnchantManager>.Instance.MainItem == null)
                        return;

                    // Both branches open the same use-item window; deselecting clears isSelected
                    // locally, but the next RefreshState restores it from AssistItems until the
                    // popup's confirm removes the item.
                    if (isSelected)
                    {//선택되었다면 취소
                        if(Singleton<EnchantManager>.Instance.m_UI_ItemMaker)
                            Singleton<EnchantManager>.Instance.m_UI_ItemMaker.OnShowEnchantUseWindow(m_Itembase);
                        isSelected = false;
                    }
                    else  
                    {
                        // Before the window opens, the material check must pass and a free
                        // ingredient slot must exist; either failure shows a localized message
                        // instead.
                        if(Singleton<EnchantManager>.Instance.CheckAddedMaterial())
                        {
                            // EnchantIgnrItems at or above MAX_ENCHANT_INGR_COUNT means every
                            // ingredient slot is taken.
                            if (Singleton<EnchantManager>.Instance.EnchantIgnrItems.Count >= Singleton<EnchantManager>.Instance.MAX_ENCHANT_INGR_COUNT)
                            {
                                UIManager.Instance.OnYes(Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_2501"));
                            }
                            else
                            {
                                if (Singleton<EnchantManager>.Instance.m_UI_ItemMaker)
                                    Singleton<EnchantManager>.Instance.m_UI_ItemMaker.OnShowEnchantUseWindow(m_Itembase);
                            }
                        }
                        else
                        {
                            UIManager.Instance.OnYes(Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_2568"));
                        }
                    }

                }
                break;
            // Overflow and compose modes do nothing on click apart from the sound and refresh
            // below.
            case EnchantManager.MANUFACT_TYPE.MANUFACT_TYPE_OVERFLOW:
                {
                    
                }
                break;
            case EnchantManager.MANUFACT_TYPE.MANUFACT_TYPE_COMPOSE:
                {
                   
                }
                break;
            // Combine mode opens the window with no check here; the count limits are applied
            // inside the popup.
            case EnchantManager.MANUFACT_TYPE.MANUFACT_TYPE_COMBINE:
                 {
                   
                    if(Singleton<EnchantManager>.Instance.m_UI_ItemMaker)
                         Singleton<EnchantManager>.Instance.m_UI_ItemMaker.OnShowEnchantUseWindow(m_Itembase);
                    
                 }
                break;
        }
        Singleton<EffectSoundManager>.Instance.PlayOneShot("UI/Click");
        RefreshState();
    }

    public void RefreshState()
    {
        if (m_Itembase == null)
            return;

        // Selection is recomputed first because SetSelectState reads isSelected, and
        // CheckEnableSelect must run before the overlay uses isEnableSelect.
        isSelected = GetSelected();
        CheckEnableSelect();
        m_objUnabled.SetActive(!isEnableSelect);
        SetSelectState();
    }

    /// <summary>
    /// Only enchant mode (membership in AssistItems) and combine mode (membership in
    /// CombineMaterials) can report this cell as selected; every other mode gives false.
    /// </summary>
    bool GetSelected()
    {
        bool bSelect = false;
        switch (Singleton<EnchantManager>.Instance.CurrentType)
        {
            case EnchantManager.MANUFACT_TYPE.MANUFACT_TYPE_ENCHANT:
                bSelect = Singleton<EnchantManager>.Instance.AssistItems.Contains(m_Itembase);
                break;
            case EnchantManager.MANUFACT_TYPE.MANUFACT_TYPE_COMBINE:
                bSelect = Singleton<EnchantManager>.Instance.CombineMaterials.Contains(m_Itembase);
                break;
        }

        return bSelect;
    }

    /// <summary>
    /// 현재 선택되어 있는지
    /// </summary>
    public void SetSelectState()
    {
        // Hidden first so that modes other than enchant and combine never show the badge.
        m_objSelectedEnchant.SetActive(false);


        switch (Singleton<EnchantManager>.Instance.CurrentType)
        {
            case EnchantManager.MANUFACT_TYPE.MANUFACT_TYPE_ENCHANT:
                {
                    m_objSelectedEnchant.SetActive(isSelected);

                    if (isSelected)
                    {
                        int count = Singleton<EnchantManager>.Instance.GetUseItemSelectCount(m_Itembase.m_iItemID);

                        // The badge number is the 1-based position of the last ingredient whose
                        // inventory index matches this item: a last match at index 2 shows "3",
                        // and no match gives -1 + 1, shown as "0".
                        m_txtSelectNumLv.text = (Singleton<EnchantManager>.Instance.EnchantIgnrItems.FindLastIndex(xn => xn.m_shInvenIndex == m_Itembase.m_Inven.inventoryIndex) + 1).ToString();
                        // The EXP text is computed for the per-ID selected count from
                        // EnchantManager, e.g. "+150".
                        m_txtSelectAddedEXP.text = string.Format("+{0}", Singleton<EnchantManager>.Instance.AddEXP(m_Itembase, count));

                        m_txtSelectAddedEXP.gameObject.SetActive(true);
                    }
                }
                break;
                case EnchantManager.MANUFACT_TYPE.MANUFACT_TYPE_COMBINE:
                {
                    m_objSelectedEnchant.SetActive(isSelected);
                    if (isSelected)
                    {
                        int count = Singleton<EnchantManager>.Instance.GetCombineUseItemSelect(m_Itembase.m_iItemID);
                        
                        // Combine selections are stored as item counts; dividing by nCount from
                        // DicCombineUseItem turns them into sets, e.g. 6 selected with nCount 3
                        // shows "2". Without an entry the raw count is shown.
                        if (Singleton<EnchantManager>.Instance.DicCombineUseItem.ContainsKey(m_Itembase.m_iItemID))
                        {
                            count = count / Singleton<EnchantManager>.Instance.DicCombineUseItem[m_Itembase.m_iItemID].nCount;
                        }

                        m_txtSelectNumLv.text = string.Format("{0}", count);
                    }
                    // The EXP label only applies to enchant, so combine hides it whether or not
                    // the cell is selected.
                    m_txtSelectAddedEXP.gameObject.SetActive(false);
                }
                break;
        }

    }

    public void CheckEnableSelect()
    {
        ExceptionItemInfo expInfo = null;
        switch (Singleton<EnchantManager>.Instance.CurrentType)
        {
            case EnchantManager.MANUFACT_TYPE.MANUFACT_TYPE_ENCHANT:
                {
                    // An exception item is disabled, and its comment is kept for OnSelectItem to
                    // show.
                    this.isEnableSelect = (Singleton<EnchantManager>.Instance.IsEnchantExceptionItem(m_Itembase.m_iItemID,ref expInfo) == false);
                    if(isEnableSelect==false)
                    {
                        m_strExceptionText = expInfo.m_strComment;
                        return;
                    }

                    // With no main item, items that grant enchant EXP are disabled; with a main
                    // item the earlier result stands.
                    if (Singleton<EnchantManager>.Instance.MainItem == null)//메인아이템이 없으면 강화경험치정보가 나오면 안대.
                    {
                        this.isEnableSelect = (Singleton<EnchantManager>.Instance.IsEnchantAddedEXPItem(m_Itembase.m_iItemID) == false);
                        return;
                    }
                }
                break;
            case EnchantManager.MANUFACT_TYPE.MANUFACT_TYPE_COMBINE:
                {
                    // Combine eligibility is decided entirely by
                    // EnchantManager.IsCombineEnableSelect.
                    if(Singleton<EnchantManager>.Instance.IsCombineEnableSelect(m_Itembase))
                    {
                        this.isEnableSelect = true;
                        return;
                    }
                    else  
                    {
                        this.isEnableSelect = false;
                        return;
                    }
                }
            // Overflow, compose and any other mode disable the cell.
            default:
                this.isEnableSelect = false;
                break;
        }
    }

    /// <summary>
    /// Reports whether this item is in an equipped slot by asking InvenManager with the inventory
    /// index for each item type (IT_CADDDIE is checked with IsEquipCover); no item or another type
    /// gives false.
    /// </summary>
    public bool CheckEquiped()
    {
        if (m_Itembase == null)
            return false;

        switch (m_Itembase.m_ItemType)
        {
            case NetMessage.eITEM_TYPE.IT_CLUB:
                return Singleton<InvenManager>.Instance.IsEquipClub(m_Itembase.m_shInvenIndex);
            case NetMessage.eITEM_TYPE.IT_GOLFBAG:
                return Singleton<InvenManager>.Instance.IsEquipGolfBag(m_Itembase.m_shInvenIndex);
            case NetMessage.eITEM_TYPE.IT_CADDDIE:
                return Singleton<InvenManager>.Instance.IsEquipCover(m_Itembase.m_shInvenIndex);
        }
        return false;
    }
}
