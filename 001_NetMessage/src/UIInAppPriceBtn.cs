/*
 * Price button for an in-app shop entry. RefreshItem shows the price, coloured red when the player
 * cannot afford it, and looks up the item; a click checks for errors, sends a buy request and pops
 * the current UI.
 */
using UnityEngine;
using UnityEngine.UI;
using gs;

public class UIInAppPriceBtn : MonoBehaviour 
{
	public Button m_Btn;
	public Image m_MoneyType;
	public	UIText	m_Text;

	private InAppData m_Data;
    private ItemBase m_itemInfo;

    void Start()
	{
		m_Btn.onClick.RemoveAllListeners();
		m_Btn.onClick.AddListener(OnClick);
	}

	/// <summary>
	/// A null argument keeps the previous data, so a bare call just recolours the price after a
	/// balance change.
	/// </summary>
	public void RefreshItem(InAppData data = null)
	{
		if( data != null )
			m_Data = data;
		
		if( m_Data == null )
			return;

		m_MoneyType.sprite = UIManager.GetMoneySprite(m_Data._moneyType);
		m_Text.text = string.Format("{0}", m_Data._fPrice);

		if (m_Data._moneyType == eMoneyType.eMT_COIN)
		{
			if( m_Data._fPrice > Singleton<RoomManager>.Instance.MyPlayer.m_MyInfo.coin )
				m_Text.color = Color.red;
			else
				m_Text.color = Color.white;
		}
		else
		{
			// Non-coin prices are compared with free and paid stars added together.
			if( m_Data._fPrice > Singleton<RoomManager>.Instance.MyPlayer.m_MyInfo.star + Singleton<RoomManager>.Instance.MyPlayer.m_MyInfo.paidStar )
				m_Text.color = Color.red;
			else
				m_Text.color = Color.white;
		}

        m_itemInfo = Singleton<ItemManager>.Instance.GetItem(m_Data._nItemId);
    }

    public void OnClick()
    {
        // Error Check
        if (UIManager.Instance.ErrorCheck(m_Data, true) != eErrorType.eErrorType_NONE)
            return;

        // PC items go through the ETC buy request by shop id; every other item goes through the
        // star purchase request.
        if (m_itemInfo.m_eItemType == ITEM_TYPE.ITEM_TYPE_PC)
        {
            Singleton<CNetwork>.Instance.GAME_REQ_ETC_BUY(m_Data._nShopId);
        }
        else
        {
            Singleton<CNetwork>.Instance.GAME_REQ_INAPP_BUY_STAR(m_Data);
        }

        UIManager.Instance.Pop();
    }
}
