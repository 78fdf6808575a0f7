/*
 * One row in the gift list for an InAppData entry. The constructor resolves textures, the item
 * name and a bonus percentage once. Draw fetches the current price strings on each call and lays
 * out the price, currency mark, item icon, main count or name, bonus block, event badge and
 * bonus-rate badge, at offsets multiplied by the texture scale. A click buys the entry through
 * InAppManager and then raises a Present event.
 */
using UnityEngine;

public class UI_InAppGiftItemBtn : Gui2ImgBtn 
{
	private TexInfo _texItem;
	private TexInfo _texMoney;
	private TexInfo _texPlusItemType1;
	private TexInfo _texPlusItemType2;
	private TexInfo _texShopEvent;
	private TexInfo _texSaleRatio;
	private TexInfo _texPlusItem2Bg;
	private TexInfo _texBonusRate;
	/// <summary>
	/// Filled in the constructor only when both plus items share a type and have positive counts;
	/// empty means no bonus-rate badge.
	/// </summary>
	private string  _strBonusRate = string.Empty;
	
	/// <summary>
	/// Both price strings are overwritten by InAppManager.GetPrice on every Draw call.
	/// </summary>
	private string  mStrPrice = string.Empty;
	private string  mStrPrePrice = string.Empty;

	private InAppData _data;
	private string _strItemName;
	private bool _bDrawItemName;

	private Rect _parentClipRect;
	
	private GuiOneShotAni m_sBackGroundAni;
	private Rect m_sPrevPos;

    public UI_InAppGiftItemBtn(GuiControl parent, InAppData data, TextureMgr.AlignOPT align, float marginx, float marginy) :
		base(parent, data._bHot ? "ios_btn_inapp_list_normal2" : "ios_btn_inapp_list_normal",
		     data._bHot ? "ios_btn_inapp_list_click" : "ios_btn_inapp_list_click", 
		     align, marginx, marginy, ConstEHeader.EHTYPE.EH_SHOP, 1.0f)
    {
		_data = data;
		_texItem = TaiManager.Instance.GetInfo(gs.gsString.GetItemTextureName(data._nItemId));
		// Only cash and chance money types get a currency mark; for any other type _texMoney stays
		// null and Draw skips the mark.
		if (_data._moneyType == gs.eMoneyType.MONEY_CASH)
		{
			_texMoney = TaiManager.Instance.GetInfo("ios_img_main_cashmark");
		}
		else if(_data._moneyType == gs.eMoneyType.MONEY_CHANCE) 
		{
			_texMoney = TaiManager.Instance.GetInfo("ios_img_main_chancemark");
		}
		else {
			_texMoney = null;
		}

		// Icon names come from GetPlusItemIconName, which returns an empty name for types it does
		// not list.
		_texPlusItemType1 = TaiManager.Instance.GetInfo(GetPlusItemIconName(_data.GetPlusItem(1)._plusType));
		_texPlusItemType2 = TaiManager.Instance.GetInfo(GetPlusItemIconName(_data.GetPlusItem(2)._plusType));
		_texPlusItem2Bg = TaiManager.Instance.GetInfo("ios_img_inapp_bonusbg");
		_texSaleRatio = TaiManager.Instance.GetInfo("ios_img_salemark");
		_texBonusRate = TaiManager.Instance.GetInfo("ios_img_inapp_list_bonuseventbg");

		// A new-item badge takes precedence over a sale band; the sale band texture depends on
		// _nSaleRatio.
		if (_data._bNew)
		{
			_texShopEvent = TaiManager.Instance.GetInfo("ios_img_shop_event_new");
		}
		else if (_data._bSale)
		{
			_texShopEvent = TextureMgr.Instance.GetTexSaleBand(_data._nSaleRatio);
		}
		else
		{
			_texShopEvent = null;
		}

		ItemBase item = Singleton<ItemManager>.Instance.GetItem(_data._nItemId);
		// When the item lookup fails, _strItemName stays null and _bDrawItemName stays false, so
		// Draw shows the count instead of the name.
		if (item != null)
		{
			_strItemName = Singleton<LocalizedMgr>.Instance.GetLocalText(item.m_strName, false);

			if ( item.m_eItemType == gs.ITEM_TYPE.ITEM_APC )
			{
				_bDrawItemName = true;
			}
		}

		if (_data.GetPlusItem(2)._plusType == _data.GetPlusItem(1)._plusType)
		{
			if ( 0 < _data.GetPlusItem(2)._nPlusCount && 0 < _data.GetPlusItem(1)._nPlusCount )
			{
				// Integer division truncates: a first plus count of 1000 and a bonus of 333 give
				// 100*333/1000 = 33, shown as 33%. The positive check on the first count also
				// keeps the divisor non-zero.
				_strBonusRate = string.Format("{0:0}%", 100 * _data.GetPlusItem(2)._nPlusCount / _data.GetPlusItem(1)._nPlusCount);
			}
		}
    }
    public override void Draw(Material mat)
    {
		base.Draw(mat);

		float scale = TextureMgr.Instance.SCALE;

		float priceFontScale = 1.5f;
		
		Rect tRect1 = new Rect(0,0,0,0);
		Rect tRect2 = new Rect(0,0,0,0);
		float offsetX = 0;
		float limitX = 0;

		// Prices are fetched on every draw rather than stored at construction, so whatever
		// InAppManager currently holds is shown.
		Singleton<InAppManager>.Instance.GetPrice(_data, out mStrPrice, out mStrPrePrice);

		bool bSaleLineDraw = false;

		NetMessage.eLANGUAGE_CODE currLang = Singleton<InAppManager>.Instance.CurrentCodeToLanguage(true);

		if (_data._bSale)
		{
			// On sale, the current price sits 15 scaled units below the vertical centre, and the
			// previous price is drawn 30 units higher and 15 to the right, in grey.
			Rect priceRect = new Rect(mRect.x + 440f * scale, mRect.y + mRect.height / 2 + (15f * scale), 111f * scale, 10f * scale);
			tRect1 = TextureMgr.Instance.DrawFont("font20", priceRect, mStrPrice, 
			                                      new Color(1f, 1f, 1f), TextureMgr.AlignOPT.LEFT_MID, 0, priceFontScale, true, -1, true, false, currLang);
			
			priceRect.y -= 30 * scale;
			priceRect.x += 15 * scale;
			tRect2 = TextureMgr.Instance.DrawFont("font20", priceRect, mStrPrePrice, 
			                                      new Color(0.254f, 0.254f, 0.254f), TextureMgr.AlignOPT.CENTER_MID, 0, 1f, true, -1, true, false, currLang);
			offsetX = tRect2.x;
			
			// The strike line runs from the previous price's left edge to 5 unscaled units past
			// its right edge.
			limitX = tRect2.x + tRect2.width + 5.0f;
			
			// The line is drawn only when its band, 1 scaled unit either side of the previous
			// price's middle, lies inside the vertical span of InAppManager's clip rectangle.
			if (tRect2.y + tRect2.height/2.0f - 1f * scale > Singleton<InAppManager>.Instance._clipRect.y &&
			    tRect2.y + tRect2.height/2.0f + 1f * scale <= Singleton<InAppManager>.Instance._clipRect.y + Singleton<InAppManager>.Instance._clipRect.height)
			{
				bSaleLineDraw = true;
			}
		}
		else 
		{
			Rect priceRect = new Rect(mRect.x + 440f * scale, mRect.y + mRect.height / 2f, 111f * scale, 10f * scale);
			tRect1 = TextureMgr.Instance.DrawFont("font20", priceRect, mStrPrice, new Color(1f, 1f, 1f), 
			                                      TextureMgr.AlignOPT.LEFT_MID, 0, priceFontScale, true, -1, true, false, currLang);
		}
		
		if (_texMoney != null)
		{
			if (_data._bSale)
			{				
				// On sale, a mark at 70% size goes beside the previous price and a full-size one
				// 50 units down beside the current price; otherwise only the full-size mark is
				// drawn, 25 units down.
				TextureMgr.Instance.DrawInfo(_texMoney, new Vector2(tRect2.x + 20 * scale, mRect.y + 28f * scale),
				                             new Vector2(0.7f, 0.7f), Color.white, TextureMgr.AlignOPT.RIGHT_TOP);
				TextureMgr.Instance.DrawInfo(_texMoney, new Vector2(tRect1.x + 23 * scale, mRect.y + 50 * scale), 
				                             TextureMgr.AlignOPT.RIGHT_TOP);
			}
			else
			{
				TextureMgr.Instance.DrawInfo(_texMoney, new Vector2(tRect1.x + 23 * scale, mRect.y + 25 * scale), 
				                             TextureMgr.AlignOPT.RIGHT_TOP);
			}
		}
		
		if (_data._bSale && bSaleLineDraw)
		{
			TextureMgr.Instance.DrawSolidRect(offsetX, tRect2.y + tRect2.height/2.0f - 1f * scale, 
			                                  limitX, tRect2.y + tRect2.height/2.0f + 1f * scale, new Color(0.254f, 0.254f, 0.254f));
		}
		
		// The item icon is drawn after the prices, at 90% size from the button's top-left corner.
		TextureMgr.Instance.DrawInfo(_texItem, new Vector2(mRect.x + 0f * scale, mRect.y + 0 * scale), new Vector2(0.9f, 0.9f),
		                             Color.white, TextureMgr.AlignOPT.LEFT_TOP);
		
		// 구매 상품에 따른 실제 획득 상품 표시
		
		// 산 아이템의 텍스트 정보
		string sPlusCount = string.Format("{0:n0}", _data.GetPlusItem(1)._nPlusCount);
		// sPlusCount, built just above with the n0 format, has group separators and no decimals,
		// for example 12000 as 12,000 under an English culture.
		Color mainPlusColor = GetPlusTypecolor(_data.GetPlusItem(1)._plusType);
		
		// APC items show their localized name instead of the count; a hot entry draws that name in
		// black rather than in the plus-type colour.
		if( _bDrawItemName )
		{
			if ( !_data._bHot )
			{
				TextureMgr.Instance.DrawFont("font30", mRect.x + 92 * scale, mRect.y + mRect.height/2.0f, _strItemName, 
				                             mainPlusColor, TextureMgr.AlignOPT.LEFT_MID, 0, 0.85f, true, -1, true, false, NetMessage.eLANGUAGE_CODE.LANGUAGE_ENG);
			}
			else {
				TextureMgr.Instance.DrawFont("font30", mRect.x + 92 * scale, mRect.y + mRect.height/2.0f, _strItemName, 
				                             Color.black, TextureMgr.AlignOPT.LEFT_MID, 0, 0.85f, true, -1, true, false, NetMessage.eLANGUAGE_CODE.LANGUAGE_ENG);
			}
		}
		else {
			TextureMgr.Instance.DrawFont("font30_Main", mRect.x + 92 * scale, mRect.y + mRect.height/2.0f, sPlusCount , 
			                             mainPlusColor, TextureMgr.AlignOPT.LEFT_MID, 0, 1.2f, true, -1, true, false, NetMessage.eLANGUAGE_CODE.LANGUAGE_ENG);
		}
		
		
		// 보너스
		if (_data.GetPlusItem(2)._plusType != NetMessage.ePLUS_TYPE.PLUS_NONE)
		{
			// The bonus block has a background, a localized label, the bonus count, and the bonus
			// icon right-aligned 5 scaled units past the count's left edge.
			Color bonusPlusColor = GetPlusTypecolor(_data.GetPlusItem(2)._plusType);
			
			TextureMgr.Instance.DrawInfo(_texPlusItem2Bg, new Vector2(mRect.x + 291 * scale, mRect.y + 40 * scale),
			                             TextureMgr.AlignOPT.LEFT_TOP);
			
			string sPlusCount2 = string.Format("{0:n0}", _data.GetPlusItem(2)._nPlusCount);
			TextureMgr.Instance.DrawFont("font20", mRect.x + 324 * scale, mRect.y + 18 * scale, 
			                             Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_361", false), new Color(0.157f, 0.157f, 0.157f), 
			                             TextureMgr.AlignOPT.LEFT_TOP, 0, 0.9f, true, -1, true, false, NetMessage.eLANGUAGE_CODE.LANGUAGE_ENG);
			Rect tFontRect = TextureMgr.Instance.DrawFont("font30_Main", mRect.x + 311 * scale, mRect.y + 41f * scale, sPlusCount2,
			                                              bonusPlusColor, TextureMgr.AlignOPT.LEFT_TOP, 0, 0.9f, true, -1, true, false, NetMessage.eLANGUAGE_CODE.LANGUAGE_ENG);
			
			TextureMgr.Instance.DrawInfo(_texPlusItemType2, new Vector2(tFontRect.x + 5 * scale, mRect.y + 37 * scale), new Vector2(1f, 1f),
			                             Color.white, TextureMgr.AlignOPT.RIGHT_TOP);
		}

		// 이벤트 배지
		if (_texShopEvent != null)
		{
			// The badge is offset 2 scaled units up and left so it overhangs the button's corner.
			TextureMgr.Instance.DrawInfo(_texShopEvent, new Vector2(mRect.x - 2 * scale, mRect.y - 2 * scale), TextureMgr.AlignOPT.LEFT_TOP);
		}

		// 보너스 비율
		if (string.IsNullOrEmpty(_strBonusRate) == false)
		{
			TextureMgr.Instance.DrawInfo(_texBonusRate, new Vector2(mRect.x + 282 * scale, mRect.y + 8 * scale), TextureMgr.AlignOPT.CENTER_TOP);
			TextureMgr.Instance.DrawFont("font30", mRect.x + 282 * scale, mRect.y + 22 * scale, 
			                             this._strBonusRate, Color.white, TextureMgr.AlignOPT.CENTER_TOP, 0, 0.8f, true, -1, true, false, NetMessage.eLANGUAGE_CODE.LANGUAGE_ENG);
		}
    }

	/// <summary>
	/// The purchase goes through InAppManager with the entry's shop id, then the Present event is
	/// raised to the handlers above.
	/// </summary>
	public override void ClickAction()
	{
		base.ClickAction();

		Singleton<InAppManager>.Instance.BuyItem(_data._nShopId, true);

		RunEvent(this, "Present");
	}

	/// <summary>
	/// RESEARCH and any type not listed are drawn white.
	/// </summary>
	private Color GetPlusTypecolor(NetMessage.ePLUS_TYPE plusType)
	{
		if (plusType == NetMessage.ePLUS_TYPE.PLUS_GP)
		{
			return new Color (0.686f, 1f, 0.352f);			
		}
		else if (plusType == NetMessage.ePLUS_TYPE.PLUS_ITEM)
		{
			return new Color (1f,0.509f,0.196f);
		}
		else if (plusType == NetMessage.ePLUS_TYPE.PLUS_SP)
		{
			return new Color (1f, 0.784f, 0f);
		}
		else if (plusType == NetMessage.ePLUS_TYPE.PLUS_RESEARCH)
		{
			return new Color (1f, 1f, 1f);
		}

		return new Color(1f,1f,1f);
	}
	/// <summary>
	/// Types not listed, such as PLUS_NONE, map to an empty name, which the constructor still
	/// passes to TaiManager.GetInfo.
	/// </summary>
	private string GetPlusItemIconName(NetMessage.ePLUS_TYPE type)
	{
		if (type == NetMessage.ePLUS_TYPE.PLUS_OTHER)
		{
			return "ios_img_main_chancemark";
		}
		else if (type == NetMessage.ePLUS_TYPE.PLUS_ITEM)
		{
			return "ios_img_main_drink";
		}
		else if (type == NetMessage.ePLUS_TYPE.PLUS_RESEARCH)
		{
			return "ios_img_main_exp";
		}
		else if (type == NetMessage.ePLUS_TYPE.PLUS_GP)
		{
			return "ios_img_main_gpmark";
		}
		else if (type == NetMessage.ePLUS_TYPE.PLUS_SP)
		{
			return "ios_img_main_cashmark";
		}
		return "";
	}
}
