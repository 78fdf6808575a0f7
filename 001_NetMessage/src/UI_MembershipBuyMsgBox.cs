/*
 * Shows the membership purchase dialog: a page-snapping scroll of membership cards, one price
 * button, and a mileage bonus line for star-priced goods. The constructor opens the scroll on the
 * page whose membership ID matches itemid. Update calls RefreshCurrentItem whenever the scroll's
 * moving page differs from the cached m_nCurPage. RefreshCurrentItem looks up the item and goods
 * for that page, creates the price button once and only refreshes it after that. It disables the
 * button when the player's current membership effect index is at or above the page's. The lobby
 * banner is hidden on open, and the close button shows it again.
 */
using UnityEngine;

public class UI_MembershipBuyMsgBox : UI_MessageBox
{
	TexInfo m_sBGTex;
	TexInfo m_sPlusMileage;

	Rect m_sTextRect;
	UI_MembershipScroll m_sScrollUI;

	string m_tBoxName;
	int m_nCurPage;
	int m_nCurItemId;
	gs.MEMBERSHIPTYPE m_eCurMembershipType;
	string m_tCurTitle;
	InAppData m_sCurInAppData;
	GoodsBase m_sCurGoods;
	UI_InAppPriceBuyBtn m_sPriceButton;
	bool m_bSale;

	/// <summary>
	/// sale chooses the sale goods for both the scroll cards and the price. If no entry in the VIP
	/// list has this itemid, the scroll stays on its initial page.
	/// </summary>
	public UI_MembershipBuyMsgBox(int itemid = 36602, bool sale = false) : base(string.Empty, false, eMsgBoxAlign.CENTER)
	{
		m_bSale = sale;

		m_tBoxName = Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_1657");
		m_sBGTex = TaiManager.Instance.GetInfo("vippopup2_vippopupbg");
		m_sPlusMileage = TaiManager.Instance.GetInfo("ios_img_shop_mileagebonusbg");

		m_sTextRect = TextureMgr.AdjRect(ControlRt, TextureMgr.AlignOPT.CENTER_MID, 0, 0, 572, 430).rt;

		new UI_FashionCollectionMgsBoxCloseBtn(this, "ios_btn_popup_close_normal", "ios_btn_popup_close_click", TextureMgr.AlignOPT.CENTER_MID, 400, -250);
		new UI_MileageHelpBtn(this, TextureMgr.AlignOPT.CENTER_MID, 145, 175);

		m_sScrollUI = new UI_MembershipScroll(this, sale);

		foreach(VIPEffectData vipdata in Singleton<VIPManager>.Instance.ListVIPPresentDatas)
		{
			if(itemid == vipdata.m_iMembershipID)
			{
				// IndexOf turns the matching entry into its page number, and break stops at the
				// first match.
				m_sScrollUI.SetPage(Singleton<VIPManager>.Instance.ListVIPPresentDatas.IndexOf(vipdata));
				break;
			}
		}

		RefreshCurrentItem(m_sScrollUI.GetCurPage());

		UIManager.Instance.UGUIPrefabShow<UI_LobbyBanner>(false);
	}

	public override void Update(int timeElapsed)
	{
		base.Update(timeElapsed);

		// Comparing with the cached page makes the refresh run only when the page changes, not on
		// every frame.
		if(m_sScrollUI != null && m_sScrollUI.GetCurMovingPage() != m_nCurPage)
		{
			RefreshCurrentItem(m_sScrollUI.GetCurMovingPage());
		}
	}
	
	public void RefreshCurrentItem(int curpage)
	{
		// A page past the end of the list is ignored and leaves m_nCurPage unchanged.
		if(curpage >= Singleton<VIPManager>.Instance.ListVIPPresentDatas.Count)
		{
			return;
		}
		
		// The page is cached before the null check, so a null entry still stops Update from
		// retrying that page on every frame.
		m_nCurPage = curpage;

		if(Singleton<VIPManager>.Instance.ListVIPPresentDatas[curpage] != null)
		{
			m_nCurItemId = Singleton<VIPManager>.Instance.ListVIPPresentDatas[curpage].m_iMembershipID;
			m_eCurMembershipType = Singleton<VIPManager>.Instance.ListVIPPresentDatas[curpage].MemberShipType;
		}
		else
		{
			return;
		}

		ItemBase data = Singleton<ItemManager>.Instance.GetItem(m_nCurItemId);
		GoodsBase goods = Singleton<VIPManager>.Instance.GetMembershipGoods(m_nCurItemId, m_bSale);

		// If either lookup fails, the title, the in-app data and the button keep the previous
		// page's values.
		if(data != null && goods != null)
		{
			m_sCurGoods = goods;
			m_sCurInAppData = m_sCurGoods.GetInAppData;

			m_tCurTitle = Singleton<LocalizedMgr>.Instance.GetLocalText(data.m_strName);

			if(m_sPriceButton == null)
			{
				m_sPriceButton = new UI_InAppPriceBuyBtn(this, m_sCurInAppData, 0, 245);
			}
			else
			{
				m_sPriceButton.RefreshItem(m_sCurInAppData);
			}
		}

		//!< VIP 보다 낮으면 시도 못하게
		VIPEffectData data2 = Singleton<VIPManager>.Instance.GetVIPEffect(Singleton<VIPManager>.Instance.GetMyMembership(false, false));

		// No price button yet (no page had both item and goods): nothing to enable or disable.
		if(m_sPriceButton == null)
			return;

		// Example: if the player's effect has Index 2, pages with Index 1 or 2 are disabled and
		// Index 3 is enabled. With no current membership effect, the button is always enabled.
		if(data2 != null && data2.Index >= Singleton<VIPManager>.Instance.GetVIPEffect(m_nCurItemId).Index)
		{
			m_sPriceButton.Enable = false;
		}
		else
		{
			m_sPriceButton.Enable = true;
		}
	}

	public override bool OnKeyEvent(KeyEvent e)
	{
		// The back key or gamepad button 0 closes the dialog and consumes the event.
		if( e.keyType == KeyEventType.BackKey_Up || e.keyType == KeyEventType.GamepadButton0_Up )
		{
			Destroy(false);
			return true;
		}

		return false;
	}

	public override void DrawBG()
	{
		TextureMgr.Instance.DrawInfo(m_sBGTex, mRect.x + mRect.width/2, mRect.y + mRect.height/2, TextureMgr.AlignOPT.CENTER_MID);
	}

	public override void DrawMsg()
	{
		TextureMgr.Instance.DrawFont("font20", m_sTextRect.x + m_sTextRect.width/2, m_sTextRect.y - 40 * SCALE, m_tBoxName, Color.white, TextureMgr.AlignOPT.CENTER_MID, 0, 1.5f);
		TextureMgr.Instance.DrawFont("font20", m_sTextRect.x + m_sTextRect.width/2 , m_sTextRect.y + 15 * SCALE, m_tCurTitle, gs.gsColor.Orange, TextureMgr.AlignOPT.CENTER_MID, 0, 1);

		if(m_sCurInAppData != null && m_sCurInAppData._moneyType == gs.eMoneyType.MONEY_SP)
		{
			// Bonus mileage is the star-shop mileage rate times the integer part of the price.
			// Example: rate 10 and price 4.99 give 40.
			int plusmileagepoint = Singleton<MileageManager>.Instance.GetMileagePoint(MileagePointInfo.MileagePointType.eStarShop) * (int)m_sCurInAppData._fPrice;

			// The badge and its two labels are placed from the text rect's top, with scaled
			// offsets.
			TextureMgr.Instance.DrawInfo(m_sPlusMileage, new Vector2(m_sTextRect.center.x, m_sTextRect.y + 380 * SCALE), new Vector2(1, 1), Color.white, TextureMgr.AlignOPT.CENTER_TOP);
			TextureMgr.Instance.DrawFont("font30", m_sTextRect.center.x - 70 * GuiControl.SCALE, m_sTextRect.y + 388 * SCALE, plusmileagepoint.ToString(), gs.gsColor.SmoothRed2, TextureMgr.AlignOPT.LEFT_TOP, 0, 1);
			TextureMgr.Instance.DrawFont("font20", m_sTextRect.center.x + 100 * GuiControl.SCALE, m_sTextRect.y + 390 * SCALE, Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_898"), Color.white, TextureMgr.AlignOPT.CENTER_TOP, 0, 1);
		}
	}
}
