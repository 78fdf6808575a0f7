using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// A row of UIPackageBox: a goods of the package, the package's bonus (BONUS), or a prize of a
/// chance shop's drop list. A tap shows the item's description.
/// </summary>
public class PackageItemCell : InfinityCell
{
    public enum eCellType
    {
        NONE,
        BONUS,
        MILEAGE,
    }

    public Image mIcon;
    public UIText mName;
    public UIText mCnt;

    ItemBase mItem;

    /// <summary>
    /// data is (GoodsBase, eCellType) or (ChanceDropList).
    /// </summary>
    public override void SetData(params object[] data)
    {
        base.SetData(data);

        mItem = null;
        mName.text = string.Empty;
        mCnt.text = string.Empty;

        GoodsBase goods = data[0] as GoodsBase;
        if (goods != null)
        {
            eCellType cellType = (eCellType)data[1];
            if (cellType == eCellType.BONUS)
            {
                PlusItem plusItem = goods.GetPlusItem(2);
                mIcon.sprite = UIManager.GetPlusItemsSprite(plusItem);
                mCnt.text = string.Format("x{0}", plusItem._nPlusCount);
            }
            else
            {
                mItem = goods.m_Item;
                mIcon.sprite = UIManager.GetItemSprite(mItem);
                mName.text = Singleton<LocalizedMgr>.Instance.GetLocalText(mItem.m_strName);
            }
            return;
        }

        ChanceDropList drop = data[0] as ChanceDropList;
        if (drop != null)
        {
            mItem = Singleton<ItemManager>.Instance.GetItem(drop.m_nItemId);
            mIcon.sprite = UIManager.GetItemSprite(mItem);
            mName.text = Singleton<LocalizedMgr>.Instance.GetLocalText(drop.m_strItemName);
        }
    }

    public void OnClick()
    {
        if (mItem == null)
            return;

        UIPackageBox box = GetComponentInParent<UIPackageBox>();
        if (box != null)
            box.CallIteminfo(mItem, transform.localPosition);
    }
}
