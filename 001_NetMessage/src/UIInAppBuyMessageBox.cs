/*
 * Confirmation popup for an in-app purchase: Initalize shows the title, stores the data and fills
 * the price, OnBuy closes the popup and starts the purchase by shop id.
 */
using UnityEngine;

/// <summary>
/// In-App-Billing 알림 메제시
/// </summary>
public class UIInAppBuyMessageBox : UIBase
{
	public UIText	m_Explanation;
	public UIText	m_BtnPrice;

	private InAppData    m_InAppData;

	public GameObject m_WarningObj;
	public GameObject m_WarningImg;

	public override bool IsPopup
	{
		get
		{
			return true;
		}
	}
	
	public void Initalize(InAppData data, string title)
	{
		m_Explanation.text = title;
		m_InAppData = data;
		
		string strPay = string.Empty;
		Singleton<InAppManager>.Instance.GetPrice(data, out strPay);
		
		m_BtnPrice.text = strPay;

		// For country "CN" the warning image is shown and the warning object hidden; elsewhere the
		// object shows only when LocalIndex is 0.
		if( string.Equals(Singleton<GambleMatchManager>.Instance.MyCountry, "CN") ){
			m_WarningObj.gameObject.SetActive( false );
			m_WarningImg.SetActive(true);
		}else{
			if( Singleton<LocalizedMgr>.Instance.LocalIndex == 0 ){
				m_WarningObj.gameObject.SetActive( true );
			}else{
				m_WarningObj.gameObject.SetActive( false );
			}
			
			m_WarningImg.SetActive(false);
		}
	}

	public void OnBuy()
	{
		// The popup is popped before BuyItem starts the purchase.
		Pop(true);

		Singleton<InAppManager>.Instance.BuyItem(m_InAppData._nShopId);
	}

	/// <summary>
	/// IOS 환불약관
	/// </summary>
	public void OnWarning()
	{
		Application.OpenURL(Singleton<LocalizedMgr>.Instance.GetLocalText( "SOURCECODE_1935", false ) );
	}
}
