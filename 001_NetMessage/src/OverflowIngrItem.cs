/*
 * Shows one ingredient slot for an equipment item: with an item it fills the icon, enchant level,
 * grade, overflow grade and an optional rank list; with null it hides the item view and shows an
 * empty placeholder. The placeholder image depends on the type of the main item held by the
 * EnchantManager singleton.
 */
using UnityEngine;
using UnityEngine.UI;

public class OverflowIngrItem : UIBase {

    public Image m_imgItem;
    public UIGrade m_Grade;
    public UIText m_txtEnchantLV;
    public UIOverflowGrade m_OverflowGrade;
    public UIRankList m_UIRankList;

    public GameObject m_objNoItem;
    public Image m_imgNoItem;
    public GameObject m_objItem;

    public void SetItem(InvenEquipmentItem item)
    {
        // A null item is the empty-slot case: the item view is hidden, the placeholder is shown,
        // and the method returns before reading any item field.
        if (item == null)
        {
            m_objItem.SetActive(false);
            m_objNoItem.SetActive(true);
            if (m_imgNoItem != null)
            {
                m_imgNoItem.sprite = this.SetNoItem();
            }
            return;
        }
        m_objItem.SetActive(true);
        m_objNoItem.SetActive(false);

        m_imgItem.sprite = UIManager.GetItemSprite(item.m_Item); 
        // An enchant level of zero or below shows no text; a level of 3 shows "+3".
        m_txtEnchantLV.text = item.m_EquipInven.enchantInfo.enchantLevel <= 0 ? string.Empty
            : string.Format("+{0}", item.m_EquipInven.enchantInfo.enchantLevel);

        m_Grade.SetGrade(item.m_Item.m_eItemGrade);
        m_OverflowGrade.SetGrade(item, false);

        // The rank list may be unassigned, so it is only set when present.
        if (m_UIRankList != null)
       {
            m_UIRankList.SetRank(item, false);
        }
    }

    /// <summary>
    /// Picks a placeholder sprite by the main item's type (IT_CLUB, IT_GOLFBAG or IT_CADDDIE); with
    /// no main item or another type it returns null, and SetItem assigns that null sprite.
    /// </summary>
    public Sprite SetNoItem()
    {
        if (Singleton<EnchantManager>.Instance.MainItem == null)
            return null;

        switch (Singleton<EnchantManager>.Instance.MainItem.m_ItemType)
        {
            case NetMessage.eITEM_TYPE.IT_CLUB:
                return UIManager.GetSprite("Compose/ios_compose_box_material_01"); 
            case NetMessage.eITEM_TYPE.IT_GOLFBAG:
                return UIManager.GetSprite("Compose/ios_compose_box_material_02"); 
            case NetMessage.eITEM_TYPE.IT_CADDDIE:
                return UIManager.GetSprite("Compose/ios_compose_box_material_03"); 
        }
        return null;
    }


}
