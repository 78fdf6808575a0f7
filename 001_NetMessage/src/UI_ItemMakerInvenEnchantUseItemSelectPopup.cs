/*
 * Lets the player choose how many of one usable item to commit as enchant or combine materials.
 * SetData loads the item and the count already committed in EnchantManager, and adds one step when
 * nothing is committed yet; the plus and minus buttons change only the local m_iSelectCount.
 * OnConfirm then applies the difference through the enchant or combine window, with one add or
 * remove call per item or per set, and finishes with OnClose, which asks the item maker to close
 * this window. In overflow and compose modes every handler only refreshes the label.
 */
using UnityEngine;
using UnityEngine.UI;

public class UI_ItemMakerInvenEnchantUseItemSelectPopup : UIBase {

    public Image m_imgItem;
    public UIText m_txtItemName;          //이름
    public UIText m_txtItemCount;         //갯수
    public UIGrade m_Grade;
    public UIText m_txtItemSelectCount;         //선택한 아이템갯수
    public GameObject m_EnchantExpObj;
    public UIText  m_txtAddedEXP;
    private InvenUseItem m_Item;
    /// <summary>
    /// Pending count in items, not sets; EnchantManager is only changed on confirm.
    /// </summary>
    private int m_iSelectCount;
    
    private float m_fPressedTime;

    /// <summary>
    /// In combine mode this starts as the number of entries already in CombineMaterials and moves
    /// by one per add or remove, so it can be checked against MAX_COMBINE_INGR_COUNT.
    /// </summary>
    private int m_nCount; //조합인 경우 재료 개수
    /// <summary>
    /// Set by GetCurrentSelectCount from DicCombineUseItem; nCount is how many items a single
    /// combine step adds or removes.
    /// </summary>
    CombineItemInfo m_CombineInfo = null; //조합재료의 경우에 사용한다.

    public void SetData(InvenUseItem item)
    {
        m_Item = item;
        // A null item leaves the earlier contents and count in place.
        if (m_Item == null)
            return;

        // Initalize has to run before the count lookup, because the immediate OnAddCount in
        // combine mode compares m_nCount with the cap.
        Initalize();

        m_iSelectCount = GetCurrentSelectCount();

        // With nothing committed, the popup opens with one step already added, subject to the same
        // limits as the plus button: enchant starts at 1 and combine at nCount.
        if (m_iSelectCount <= 0)
            OnAddCount();

        m_imgItem.sprite = UIManager.GetItemSprite(m_Item.m_ItemBase); 
        m_txtItemName.text = Singleton<LocalizedMgr>.Instance.GetLocalText(m_Item.m_ItemBase.m_strName);

        //아이템 등급.
        m_Grade.SetGrade(m_Item.m_ItemBase.m_eItemGrade);
        
        // The owned count here comes from the item's own inventory record, e.g. "x12".
        m_txtItemCount.text = string.Format("x{0}", m_Item.m_Inven.itemCount);
        SetItemSelectCountUI();

        m_fPressedTime = 0f;
    }

    void  Initalize()
    {
        switch (Singleton<EnchantManager>.Instance.CurrentType)
        {
            case EnchantManager.MANUFACT_TYPE.MANUFACT_TYPE_COMBINE:
                {
                    m_nCount = Singleton<EnchantManager>.Instance.CombineMaterials.Count; //조합재료의 갯수.
                }
                break;
        }
    }

    /// <summary>
    /// 현재 선택된 아이템갯수 반환
    /// </summary>
    /// <returns></returns>
    int GetCurrentSelectCount()
    {
        // Returns the committed count in items; modes without a branch return 0.
        int iSelectCount = 0;
        switch (Singleton<EnchantManager>.Instance.CurrentType)
        {
            case EnchantManager.MANUFACT_TYPE.MANUFACT_TYPE_ENCHANT:
                iSelectCount = Singleton<EnchantManager>.Instance.GetUseItemSelectCount(m_Item.m_iItemID);
                break;
            case EnchantManager.MANUFACT_TYPE.MANUFACT_TYPE_OVERFLOW:
                {
                }
                break;
            case EnchantManager.MANUFACT_TYPE.MANUFACT_TYPE_COMPOSE:
                {
                }
                break;
            case EnchantManager.MANUFACT_TYPE.MANUFACT_TYPE_COMBINE:
                {
                    // Also caches the combine info, so combine add, remove and confirm depend on
                    // this having run for an item that has an entry.
                    if (Singleton<EnchantManager>.Instance.DicCombineUseItem.ContainsKey(m_Item.m_iItemID))
                    {
                        m_CombineInfo = Singleton<EnchantManager>.Instance.DicCombineUseItem[m_Item.m_iItemID];
                    }

                    iSelectCount = Singleton<EnchantManager>.Instance.GetCombineUseItemSelect(m_Item.m_iItemID);
                }
                break;
        }
        return iSelectCount;
    }

    void SetItemSelectCountUI()
    {
        m_txtItemSelectCount.text = string.Format("x{0}", m_iSelectCount);

        switch (Singleton<EnchantManager>.Instance.CurrentType)
        {
            case EnchantManager.MANUFACT_TYPE.MANUFACT_TYPE_ENCHANT:
                {
                    m_EnchantExpObj.SetActive(true);
                    // The EXP preview is recomputed by EnchantManager for the pending count each
                    // time the count changes.
                    m_txtAddedEXP.text = Singleton<EnchantManager>.Instance.GetUseItemEXP(m_Item.m_iItemID, m_iSelectCount).ToString();
                }
                break;
            case EnchantManager.MANUFACT_TYPE.MANUFACT_TYPE_OVERFLOW:
                {
                }
                break;
            case EnchantManager.MANUFACT_TYPE.MANUFACT_TYPE_COMPOSE:
                {
                }
                break;
            case EnchantManager.MANUFACT_TYPE.MANUFACT_TYPE_COMBINE:
                {
                    m_EnchantExpObj.SetActive(false);
                }
                break;
        }
    }

    public void OnAddCount()
    {
        switch (Singleton<EnchantManager>.Instance.CurrentType)
        {
            case EnchantManager.MANUFACT_TYPE.MANUFACT_TYPE_ENCHANT:
                {
                    OnEnchantAddUseItem();
                }
                break;
            case EnchantManager.MANUFACT_TYPE.MANUFACT_TYPE_OVERFLOW:
                {
                }
                break;
            case EnchantManager.MANUFACT_TYPE.MANUFACT_TYPE_COMPOSE:
                {
                }
                break;
            case EnchantManager.MANUFACT_TYPE.MANUFACT_TYPE_COMBINE:
                {
                    OnCombineAddUseItem(); //조합 재료 넣기.
                }
                break;
        }
        SetItemSelectCountUI();
    }

    public void OnRemoveCount()
    {
        // The minus button stops once the pending count is zero or below.
        if (m_iSelectCount <= 0)
            return;

        switch (Singleton<EnchantManager>.Instance.CurrentType)
        {
            case EnchantManager.MANUFACT_TYPE.MANUFACT_TYPE_ENCHANT:
                {
                    OnEnchantRemoveUseItem();
                }
                break;
            case EnchantManager.MANUFACT_TYPE.MANUFACT_TYPE_OVERFLOW:
                {
                }
                break;
            case EnchantManager.MANUFACT_TYPE.MANUFACT_TYPE_COMPOSE:
                {
                }
                break;
            case EnchantManager.MANUFACT_TYPE.MANUFACT_TYPE_COMBINE:
                {
                    OnCombineRemoveUseItem();
                }
                break;
        }
        
        SetItemSelectCountUI();
    }

    public void OnClose()
    {
        if (Singleton<EnchantManager>.Instance.m_UI_ItemMaker)
            Singleton<EnchantManager>.Instance.m_UI_ItemMaker.OnCloseEnchantUseWindow();
    }

    public void OnConfirm()
    {
        switch (Singleton<EnchantManager>.Instance.CurrentType)
        {
            case EnchantManager.MANUFACT_TYPE.MANUFACT_TYPE_ENCHANT:
                {
                    OnEnchantConfirm();
                }
                break;
            case EnchantManager.MANUFACT_TYPE.MANUFACT_TYPE_OVERFLOW:
                {
                }
                break;
            case EnchantManager.MANUFACT_TYPE.MANUFACT_TYPE_COMPOSE:
                {
                }
                break;
            case EnchantManager.MANUFACT_TYPE.MANUFACT_TYPE_COMBINE:
                {
                    OnCombineConfirm();
                }
                break;
        }
        OnClose();
    }

    void OnEnchantAddUseItem()
    {
        int IcurrentSelectCount = GetCurrentSelectCount(); //설정하기 전의 갯수
        
        // Projects the total after one more add: plain materials, plus assist items with this
        // item's committed count replaced by the pending one. E.g. 2 materials and 5 assist items,
        // 3 of them this item, with 3 pending: 2 + (5 - 3) + 3 = 7, so with a cap of 7 the add is
        // refused.
        if (Singleton<EnchantManager>.Instance.MaterialItems.Count + (Singleton<EnchantManager>.Instance.AssistItems.Count - IcurrentSelectCount) + m_iSelectCount >= Singleton<EnchantManager>.Instance.MAX_ENCHANT_INGR_COUNT)
        {
            UIManager.Instance.OnYes(Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_2501"));
            return;
        }

        // The pending count cannot exceed the number owned.
        if (m_Item.m_Inven.itemCount <= m_iSelectCount)
            return;

        //증감전 설정 갯수 체크
        if (Singleton<EnchantManager>.Instance.CheckUseItemAdded(m_Item.m_iItemID, (m_iSelectCount - IcurrentSelectCount)) == true)
        {
            UIManager.Instance.OnYes(Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_2568"));
            return;
        }

        m_iSelectCount++;
    }

    void OnEnchantRemoveUseItem()
    {
        m_iSelectCount--;
    }

    void OnCombineAddUseItem()
    {
        int IcurrentSelectCount = GetCurrentSelectCount(); //설정하기 전의 갯수

        // Refuses a step that would need more than the player owns: with nCount 3 and 9 owned,
        // going from 6 pending to 9 is allowed, but a further step from 9 is refused.
        if (m_iSelectCount + m_CombineInfo.nCount > m_Item.m_Inven.itemCount) //재료수보다 클 경우
            return;

        // m_nCount includes pending entries, so one more must still fit within
        // MAX_COMBINE_INGR_COUNT.
        if(m_nCount+1 > Singleton<EnchantManager>.Instance.MAX_COMBINE_INGR_COUNT)
        {
            UIManager.Instance.OnYes(Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_2712"));
            return;
        }

        if (m_CombineInfo != null)
        {
            m_iSelectCount += m_CombineInfo.nCount;
        }
        m_nCount++;
    }

    void OnCombineRemoveUseItem()
    {
        if (m_CombineInfo != null)
        {
            m_iSelectCount -= m_CombineInfo.nCount;
        }
        m_nCount--;
    }

    void OnEnchantConfirm()
    {
        // Applies only the difference between the committed and pending counts, one window call
        // per item: committed 2 and pending 5 calls AddIngrItem three times.
        int iSelect = Singleton<EnchantManager>.Instance.GetUseItemSelectCount(m_Item.m_iItemID);
        if (iSelect > m_iSelectCount)
        {
            for (int i = 0; i < iSelect - m_iSelectCount; i++)
            {
                Singleton<EnchantManager>.Instance.m_UI_ItemMaker.mEnchantWindow.RemoveIngrItem(m_Item);
            }
        }
        else if (iSelect < m_iSelectCount)
        {
            for (int i = 0; i < m_iSelectCount - iSelect; i++)
            {
                Singleton<EnchantManager>.Instance.m_UI_ItemMaker.mEnchantWindow.AddIngrItem(m_Item);
            }
        }
    }

    void OnCombineConfirm()
    {
        // Both counts are in items, so the difference is divided by nCount to get sets: committed
        // 3, pending 9 and nCount 3 add two sets. Equal counts go to the else branch and remove
        // nothing.
        int selectedCount = GetCurrentSelectCount(); //설정하기 전의 갯수
        int n = 0;
        if (selectedCount < m_iSelectCount)
        {
            n = (m_iSelectCount - selectedCount) / m_CombineInfo.nCount;
            for (int i = 0; i < n ; i++)
            {
                Singleton<EnchantManager>.Instance.m_UI_ItemMaker.mCombineWindow.AddItem(m_Item);
            }
        }
        else
        {
            n = (selectedCount - m_iSelectCount) / m_CombineInfo.nCount;
            for (int i = 0; i < n; i++)
            {
                Singleton<EnchantManager>.Instance.m_UI_ItemMaker.mCombineWindow.RemoveItem(m_Item);
            }
        }
    }
}
