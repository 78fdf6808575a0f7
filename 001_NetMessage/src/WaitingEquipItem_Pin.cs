using DG.Tweening;
using UnityEngine;

/// <summary>
/// Waiting-room slot of the equipped pin: the pin's picture and count, or a blinking empty frame
/// when no pin is equipped.
/// </summary>
public class WaitingEquipItem_Pin : WaitingEquipItem
{
    private DG.Tweening.Tweener tween;

    public override void SetUI()
    {
        InvenItemBase equipItem = Singleton<InvenManager>.Instance.GetEquipUse(NetMessage.eUSEITEM_TYPE.USEITEM_TYPE_PIN);

        if (equipItem == null)
        {
            m_EmptyBG.gameObject.SetActive(true);
            m_ItemObj.SetActive(false);
            tween = m_EmptyBG.DOColor(new Color(1, 1, 1, 0), 1.0f).SetLoops(-1, DG.Tweening.LoopType.Yoyo);
            return;
        }

        if (tween != null)
            tween.Pause();

        m_EmptyBG.gameObject.SetActive(false);
        m_ItemObj.SetActive(true);

        ItemBase itemInfo = Singleton<ItemManager>.Instance.GetItem(equipItem.m_iItemID);
        m_ItemImg.sprite = UIManager.GetItemSprite(itemInfo);

        InvenUseItem invenUse = equipItem as InvenUseItem;
        m_ItemCount.text = invenUse != null ? string.Format("x{0}", invenUse.m_Inven.itemCount) : "x0";
    }
}
