/*
 * Displays one membership offer with a background chosen by membership type, the item name, a
 * price button and a description. The button is disabled when the player already holds an equal or
 * higher membership. The price comes from the goods linked to the offer's shop ID, and EXClick
 * opens the description popup next to the cell.
 */
using NetMessage;
using UnityEngine;
using UnityEngine.UI;

public class PackageShopMemberShipPopupCell : InfinityCell {
    public Image mBg;
    public UIText mEx;
    public UIText mName;
    public PackageShopMemberShipPriceBtn mBtn;

    private VIPEffectData mVIPEffectData;
    private bool mSale = false;

    public override void SetData(params object[] data)
    {
        base.SetData (data);
        mVIPEffectData = data[0] as VIPEffectData;
        // data[1] is unboxed as bool, so callers must pass it;
        // PackageShopMemberShipPopupScrollView passes its m_Sale flag.
        mSale = (bool)data[1];

        if(mVIPEffectData.MemberShipType == gs.MEMBERSHIPTYPE.GOLD_MEMBER)
        {
            mBg.sprite = UIManager.GetSprite("PackageShop/ios_package_cont_04_box_03");
        }
        else if(mVIPEffectData.MemberShipType == gs.MEMBERSHIPTYPE.VIP_MEMBER)
        {
            mBg.sprite = UIManager.GetSprite("PackageShop/ios_package_cont_04_box_02");
        }
        else if(mVIPEffectData.MemberShipType == gs.MEMBERSHIPTYPE.VIP_PACAKGE)
        {
            // Three specific membership IDs of the VIP package type get their own backgrounds.
            // Other package IDs and unknown types use the default box.
            if(mVIPEffectData.m_iMembershipID==36605)        //vip7일
            {
                mBg.sprite = UIManager.GetSprite("PackageShop/ios_package_cont_04_box_01_7");
            }
            else if(mVIPEffectData.m_iMembershipID==36606)   //vip15일
            {
                mBg.sprite = UIManager.GetSprite("PackageShop/ios_package_cont_04_box_01_15");
            }
            else if(mVIPEffectData.m_iMembershipID==36607)   //vip30일
            {
                mBg.sprite = UIManager.GetSprite("PackageShop/ios_package_cont_04_box_01_30");
            }
            else
            {
                mBg.sprite = UIManager.GetSprite("PackageShop/ios_package_cont_04_box_01");
            }
        } 
        else
        {
            mBg.sprite = UIManager.GetSprite("PackageShop/ios_package_cont_04_box_01");
        }

        ItemBase item = Singleton<ItemManager>.Instance.GetItem(mVIPEffectData.m_iMembershipID);
        if(item != null)
            mName.text = Singleton<LocalizedMgr>.Instance.GetLocalText(item.m_strName);
        else
            mName.text = string.Empty;
        GoodsBase goods = Singleton<VIPManager>.Instance.GetMembershipGoodsShopId(mVIPEffectData.mShopId);
        if(goods != null)
            mBtn.RefreshItem(goods.GetInAppData);
        else
            mBtn.RefreshItem();

        VIPEffectData vip = Singleton<VIPManager>.Instance.GetVIPEffect(Singleton<VIPManager>.Instance.GetMyMembership(false));

        // Compares VIP effect Index values. With a current Index of 3, an offer at 2 or 3 disables
        // buying and an offer at 4 stays enabled; with no current membership the button is
        // enabled.
        if (vip != null && vip.Index >= Singleton<VIPManager>.Instance.GetVIPEffect(mVIPEffectData.m_iMembershipID).Index)
        {
            mBtn.m_Btn.interactable = false;
        }
        else
        {
            mBtn.m_Btn.interactable = true;
        }

        mEx.text = Singleton<VIPManager>.Instance.GetMembershipDescText(mVIPEffectData.m_iMembershipID);
    }

    public void EXClick()
    {
        // 설명 팝업
        PackageShopStepPopup popup = UIManager.Instance.GetUIBase<PackageShopStepPopup>();
        popup.CallMemberShipinfo(mVIPEffectData, gameObject.transform.localPosition);
    }
}
