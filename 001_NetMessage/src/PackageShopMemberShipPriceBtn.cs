/*
 * Shows a price with its currency icon and performs the purchase for one in-app entry. RefreshItem
 * must run first, since it stores the data and looks up the item that BuyItem and BuyMemberShipBtn
 * read. BuyMemberShipBtn may insert a confirmation before delegating to BuyItem.
 */
using NetMessage;
using UnityEngine;
using UnityEngine.UI;

public class PackageShopMemberShipPriceBtn : MonoBehaviour {
    public Button m_Btn;
    public Image m_MoneyType;
    public UIText m_Text;

    private InAppData m_Data;
    private ItemBase                    m_itemInfo;

	void Start () {
	
	}
	
	public void RefreshItem(InAppData data = null)
    {
        m_Data = data;
        
        if(m_Data == null)
        {
            m_MoneyType.gameObject.SetActive(false);
            m_Text.text = string.Empty;
            return;
        }
        m_MoneyType.gameObject.SetActive(true);
        m_MoneyType.sprite = UIManager.GetMoneySprite(m_Data._moneyType);

        m_Text.text = string.Format("{0}", m_Data._fPrice);


        // The price turns red when unaffordable. GP is compared with coins and every other money
        // type with free plus paid stars; for example, price 500 against 300 + 150 stars is red.
        if (m_Data._moneyType == gs.eMoneyType.MONEY_GP)
        {
            if (m_Data._fPrice > Singleton<RoomManager>.Instance.MyPlayer.m_MyInfo.coin)
            {
                m_Text.color = Color.red;
            }
            else
            {
                m_Text.color = Color.white;
            }
        }
        else
        {
            if (m_Data._fPrice > (Singleton<RoomManager>.Instance.MyPlayer.m_MyInfo.star + Singleton<RoomManager>.Instance.MyPlayer.m_MyInfo.paidStar))
            {
                m_Text.color = Color.red;
            }
            else
            {
                m_Text.color = Color.white;
            }
        }


         m_itemInfo = Singleton<ItemManager>.Instance.GetItem(m_Data._nItemId);
    }
    public void BuyItem()
    {
        if (UIManager.Instance.ErrorCheck(m_Data, true) != eErrorType.eErrorType_NONE)
            return;

        // ETC items are bought by shop ID and other items with the full in-app data. Either way,
        // the current UI is popped after the request is sent.
        if (m_itemInfo.m_eItemType == gs.ITEM_TYPE.ETC)
        {
                Singleton<CNetwork>.Instance.GAME_REQ_ETC_BUY(m_Data._nShopId);
        }
        else
        {
            Singleton<CNetwork>.Instance.GAME_REQ_INAPP_BUY_STAR(m_Data);
        }
        UIManager.Instance.Pop();
    }
    public void BuyMemberShipBtn()
    {
        VIPEffectData vip = Singleton<VIPManager>.Instance.GetVIPEffect(Singleton<VIPManager>.Instance.GetMyMembership(false));
        // A period VIP member buying an ETC item is asked to confirm first when that item is
        // itself a period membership of VIP_PACAKGE type or above. BuyItem is the yes action, and
        // every other case buys immediately.
        if (vip != null && Singleton<VIPManager>.Instance.IsPeriodVIPMember(vip.m_iMembershipID) && m_itemInfo.m_eItemType == gs.ITEM_TYPE.ETC)
        {
            VIPEffectData membership = Singleton<VIPManager>.Instance.GetVIPEffect(m_Data._nItemId);
            if (membership != null && membership.MemberShipType >= gs.MEMBERSHIPTYPE.VIP_PACAKGE && Singleton<VIPManager>.Instance.IsPeriodVIPMember(membership.m_iMembershipID))
            {
                UIManager.Instance.OnYesNo(Singleton<LocalizedMgr>.Instance.GetLocalText("VIP_MEMBER_INFO03"), null, ConstEHeader.EHTYPE.UI_POPUP_PACKAGESHOP, ConstEHeader.EHTYPE.UI_POPUP_PACKAGESHOP, BuyItem, null, null, null, false, null, ConstEHeader.EHTYPE.UI_POPUP_PACKAGESHOP);
                return;
            }
        }

        BuyItem();
    }
}
