/*
 * Fills one reward slot: sprite at native size, an "xN" count hidden for 0, and a detail button
 * shown only for packages with no fashion set. Both SetUI overloads follow the same steps for the
 * two reward enums. The button's handler opens the package UI for the index stored by the last
 * SetUI.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// file :  RewardItem.cs
/// desc:   Daily Mission을 Scrollview에서 사용할 
///         보상을 표시하는 공통 아이템
/// </summary>
[Serializable]
public class RewardItem {

    /// <summary>
    /// This is the slot's root; callers show or hide it as a whole.
    /// </summary>
    public GameObject m_RewardItemObj;
    public Image m_RewardImage;
    public UIText m_RewardCount;
    public Button m_PackageBtn;

    /// <summary>
    /// Kept so OnPackage opens the goods from the most recent SetUI.
    /// </summary>
    private int m_itemIdx;

    public void SetUI(NetMessage.eQUEST_REWARD rewardType, int itemidx, int Count, bool SubImg = false)
    {
        m_RewardImage.sprite = UIManager.GetItemSprite(rewardType, itemidx, SubImg);
        m_itemIdx = itemidx;

        // Sizes the image to the sprite just set, so slots can differ in size.
        m_RewardImage.SetNativeSize();

        // A count of 0 hides the label; 3 shows "x3".
        if (Count == 0)
        {
            m_RewardCount.gameObject.SetActive(false);
        }
        else
        {
            m_RewardCount.gameObject.SetActive(true);
            m_RewardCount.text = $"x{Count}";
        }

        // The detail button is optional; slots without one skip this step.
        if (m_PackageBtn != null)
        {
            if (rewardType == NetMessage.eQUEST_REWARD.GOODS_PACKAGE)
            {
                SetPackageButton(itemidx);
            }
            else
            {
                m_PackageBtn.gameObject.SetActive(false);
            }
        }
    }

    public void SetUI(gs.eREWARD_TYPE rewardType, int itemidx, int Count, bool SubImg = false)
    {
        m_RewardImage.sprite = UIManager.GetItemSprite(rewardType, itemidx, SubImg);
        m_itemIdx = itemidx;
        m_RewardImage.SetNativeSize();

        if (Count == 0)
        {
            m_RewardCount.gameObject.SetActive(false);
        }
        else
        {
            m_RewardCount.gameObject.SetActive(true);
            m_RewardCount.text = $"x{Count}";
        }

        if (m_PackageBtn != null)
        {
            if (rewardType == gs.eREWARD_TYPE.GOODS_PACKAGE)
            {
                SetPackageButton(itemidx);
            }
            else
            {
                m_PackageBtn.gameObject.SetActive(false);
            }
        }
    }

    // 세트가 아닌 패키지만 상세 버튼 표시
    private void SetPackageButton(int itemidx)
    {
        GoodsBase goods = Singleton<GoodsManager>.Instance.GetGoods(itemidx);
        FashionSet set = Singleton<FashionSetManager>.Instance.GetSet(goods.m_iSetID);
        if (set != null)
        {
            m_PackageBtn.gameObject.SetActive(false);
        }
        else
        {
            m_PackageBtn.gameObject.SetActive(true);
            // Cleared before adding, so a reused slot has one handler, not one per SetUI call.
            m_PackageBtn.onClick.RemoveAllListeners();
            m_PackageBtn.onClick.AddListener(OnPackage);
        }
    }

    private void OnPackage()
    {
        GoodsBase goods = Singleton<GoodsManager>.Instance.GetGoods(m_itemIdx);
        UIManager.Instance.CreatePackageUI(goods, true);
    }
}
