/*
 * Renders one product row in the in-app shop list as a clickable button and starts its purchase
 * when clicked. The constructor resolves the product's textures, localized name, bonus percentage
 * and, for bundle types, a looping background animation. Draw runs each frame: it rebuilds the
 * price strings, then either takes the monthly-bundle layout and returns early, or draws the
 * normal layout with sale strike-through, currency marks, item art, bonus counts, the event band
 * and the bonus percentage. ClickAction sends the purchase to InAppManager, and two helpers map a
 * plus type to a text color or an icon name.
 */
using UnityEngine;

//=============================================================================
//	UI_InAppItemBtn
//=============================================================================
public class UI_InAppItemBtn : Gui2ImgBtn
{
    /// <summary>
    /// Textures are looked up once in the constructor and reused every frame; _texMoney and
    /// _texShopEvent stay null when the product has no matching currency or event, and Draw skips
    /// them then.
    /// </summary>
    TexInfo _texItem;
    TexInfo _texMoney;
    TexInfo _texPlusItemType1;
    TexInfo _texPlusItemType2;
    TexInfo _texShopEvent;
    TexInfo _texSaleRatio;
    TexInfo _texPlusItem2Bg;
    TexInfo _texBonusRate;

    /// <summary>
    /// Product record that every part of the button reads: type, prices, sale flags, the two plus
    /// items and the shop id used for buying.
    /// </summary>
    InAppData _data;

    string _strItemName;
    /// <summary>
    /// Stays empty unless the constructor can compute a percentage, and Draw uses that emptiness to
    /// decide whether to draw the bonus badge.
    /// </summary>
    string _strBonusRate = string.Empty;
    /// <summary>
    /// Both price strings are rewritten at the start of every Draw, so a price change in
    /// InAppManager shows on the next frame.
    /// </summary>
    string mStrPrice = string.Empty;
    string mStrPrePrice = string.Empty;
    
    bool _bDrawItemName;
    private Rect _parentClipRect;

    /// <summary>
    /// Created only for bundle product types in the constructor, and only used by Draw in the
    /// monthly-bundle branch.
    /// </summary>
    GuiOneShotAni m_sBackGroundAni;
    /// <summary>
    /// Rect the animation was last placed at, compared with mRect each frame so the animation moves
    /// only when the button moves.
    /// </summary>
    Rect m_sPrevPos;

    /// <summary>
    /// The button's background pair is chosen by _bHot before any other setup, because the base
    /// constructor needs the image names.
    /// </summary>
    public UI_InAppItemBtn(GuiControl parent, InAppData data, TextureMgr.AlignOPT align, float marginx, float marginy)
        : base(parent, data._bHot ? "ios_btn_inapp_list_normal2" : "ios_btn_inapp_list_normal",
                       data._bHot ? "ios_btn_inapp_list_click" : "ios_btn_inapp_list_click",
                align, marginx, marginy, ConstEHeader.EHTYPE.eEvecntMain, 1.0f)
    {

        _data = data;

        _texItem = TaiManager.Instance.GetInfo(gs.gsString.GetItemTextureName(data._nItemId));
        if (_data._moneyType == gs.eMoneyType.MONEY_PURCHASE)
        {
            // MONEY_PURCHASE products show the cash mark and MONEY_BUY products the chance mark;
            // any other money type draws no currency icon.
            _texMoney = TaiManager.Instance.GetInfo("ios_img_main_cashmark");
        }
        else if (_data._moneyType == gs.eMoneyType.MONEY_BUY)
        {
            _texMoney = TaiManager.Instance.GetInfo("ios_img_main_chancemark");
        }
        else
        {
            _texMoney = null;
        }


        // Icons for both plus items come from GetPlusItemIconName, so an unmapped plus type yields
        // an empty texture name for GetInfo.
        _texPlusItemType1 = TaiManager.Instance.GetInfo(GetPlusItemIconName(_data.GetPlusItem(1)._plusType));
        _texPlusItemType2 = TaiManager.Instance.GetInfo(GetPlusItemIconName(_data.GetPlusItem(2)._plusType));
        _texPlusItem2Bg = TaiManager.Instance.GetInfo("ios_img_inapp_bonusbg");
        _texSaleRatio = TaiManager.Instance.GetInfo("ios_img_salemark");

        _texBonusRate = TaiManager.Instance.GetInfo("ios_img_inapp_list_bonuseventbg");

        // A new product shows the "new" band even when it is also on sale; the sale band is picked
        // from TextureMgr by the sale ratio.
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


        // Only a known item gets a localized name, and only card items set _bDrawItemName; for
        // other items Draw shows the first plus count instead of a name.
        ItemBase BaseItem = Singleton<ItemManager>.Instance.GetItem(_data._nItemId);
        if (BaseItem != null)
        {
            _strItemName = Singleton<LocalizedMgr>.Instance.GetLocalText(BaseItem.m_strName);

            if (BaseItem.m_eItemType == ConstEItem.eCard)
            {
                _bDrawItemName = true;
            }
        }

        // The percentage compares the two plus counts only when both are the same kind, and needs
        // both counts positive so the division has a nonzero divisor and the badge is not shown
        // for empty bonuses.
        if (_data.GetPlusItem(2)._plusType == _data.GetPlusItem(1)._plusType)
        {
            if (0 < _data.GetPlusItem(2)._nPlusCount && 0 < _data.GetPlusItem(1)._nPlusCount)
            {
                // The second count is expressed relative to the first, e.g. counts 100 and 50 give
                // 100 * 50 / 100 = 50, shown as "50%".
                _strBonusRate = string.Format("{0:0}%", 100 * _data.GetPlusItem(2)._nPlusCount / _data.GetPlusItem(1)._nPlusCount);
            }
        }

		// Both branches build the same animation from the shop data's image name, centered on the
		// button; the constructor needs GetShopInAppData to be non-null here.
		if (_data._eInappType >= NetMessage.eINAPP_TYPE.INAPP_BUNDLE_SCROLL)
        {			
            ShopInAppData shopData = Singleton<InAppManager>.Instance.GetShopInAppData();
			string strAni = shopData.monthbuyinappimage;
			m_sBackGroundAni = new GuiOneShotAni(this, "TinyAni/" + strAni,
                                                        new Vector2(mRect.x + mRect.width / 2, mRect.y + mRect.height / 2), null, true, 0, true);
		}
		else if(_data._eInappType == NetMessage.eINAPP_TYPE.INAPP_BUNDLE_MONTHLYBUY)
		{
            ShopInAppData shopData = Singleton<InAppManager>.Instance.GetShopInAppData();
			string strAni = shopData.monthbuyinappimage; 
			m_sBackGroundAni = new GuiOneShotAni(this, "TinyAni/" + strAni,
                                                        new Vector2(mRect.x + mRect.width / 2, mRect.y + mRect.height / 2), null, true, 0, true);						
		}        
    }

	/// <summary>
	/// Draws the base button first so every later element appears on top of its background.
	/// </summary>
	public override void Draw(Material mat)
    {
        base.Draw(mat);

        // Vertical positions are scaled by TextureMgr's scale, and fRatio enlarges the current
        // price to 1.5 times the normal font size.
        float fScale = TextureMgr.Instance.SCALE;
        float fRatio = 1.5f;
        Rect deco = new Rect(0, 0, 0, 0);
        Rect RatePosition = new Rect(0, 0, 0, 0);
        float saleLineStartPosition = 0;
        float saleLineEndPosition = 0;

        // MONEY_MAX prices come ready-formatted from InAppManager; the other two money types
        // format their numbers with digit grouping, and the leading spaces leave room for the
        // currency mark, which is drawn near the start of the text.
        if (_data._moneyType == gs.eMoneyType.MONEY_MAX)
        {
            Singleton<InAppManager>.Instance.GetPrice(_data, out mStrPrice, out mStrPrePrice);
        }
        else if (_data._moneyType == gs.eMoneyType.MONEY_PURCHASE)
        {
            mStrPrePrice = string.Format("   {0:n0}", _data._fPreSalePrice);
            mStrPrice = string.Format("  {0:n0}", _data._fPrice);
        }
        else if (_data._moneyType == gs.eMoneyType.MONEY_BUY)
        {
            mStrPrePrice = string.Format("   {0:n0}", _data._fPreSalePrice);
            mStrPrice = string.Format("  {0:n0}", _data._fPrice);
        }

        // The language code is used only for the price strings; the other labels in this method
        // are drawn with the Korean country code.
        NetMessage.eLANGUAGE_CODE eCode = Singleton<InAppManager>.Instance.CurrentCodeToLanguage(true);

        //번들상품은 별도 처리
        if (_data._eInappType == NetMessage.eINAPP_TYPE.INAPP_BUNDLE_MONTHLYBUY)
        {
            // m_sPrevPos starts as an empty rect, so the first frame repositions the animation,
            // and later frames do so only after the button has moved, such as during scrolling.
            if (m_sPrevPos != mRect)
            {
                m_sBackGroundAni.SetAniPos(new Vector2(mRect.x + mRect.width / 2, mRect.y + mRect.height / 2));
            }

            m_sBackGroundAni.Draw(mat);

            m_sPrevPos = mRect;

			ShopInAppData shopData = Singleton<InAppManager>.Instance.GetShopInAppData();
			
			if (shopData != null)
            { 
                //한정수량 텍스트 띠우기 
                if (_data._eInappType == NetMessage.eINAPP_TYPE.INAPP_BUNDLE_MONTHLYBUY)
                {
                    string strLimitCountText = Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_1229");

                    // The limit text is drawn twice, one pixel apart: first at 0.3 alpha as a
                    // shadow, then at 0.9 alpha on top; text longer than 30 characters shrinks to
                    // 0.6 scale so it fits.
                    TextureMgr.Instance.DrawFont("font20", mRect.x + 293 * GuiControl.SCALE, mRect.y + 17 * GuiControl.SCALE ,
                                                                         strLimitCountText,
                                                                         new Color(0, 0, 0, 0.3f),
                            TextureMgr.AlignOPT.CENTER_TOP, 0, strLimitCountText.Length > 30 ? 0.6f : 0.65f,
                            true, -1, true, false, NetMessage.eLANGUAGE_CODE.CountryCode_KR);

                    TextureMgr.Instance.DrawFont("font20", mRect.x + 292 * GuiControl.SCALE, mRect.y + 16 * GuiControl.SCALE,
                                                                         strLimitCountText,
                                                                         new Color(0, 0, 0, 0.9f),
                                        TextureMgr.AlignOPT.CENTER_TOP, 0, strLimitCountText.Length > 30 ? 0.6f : 0.65f,
                                        true, -1, true, false, NetMessage.eLANGUAGE_CODE.CountryCode_KR);

                    // Shows the time left until the shop data's monthly-buy end time in red below
                    // the limit label.
                    string strRemainTime = CUtil.Instance.GetRemainTimeString(shopData.monthbuyendtime);
                    TextureMgr.Instance.DrawFont("font20", mRect.x + 293 * GuiControl.SCALE, mRect.y + 48 * GuiControl.SCALE,
                                                                          strRemainTime, new Color(1f, 0.44f, 0.44f),
                                        TextureMgr.AlignOPT.CENTER_TOP, 0, 1,
                                        true, -1, true, false, NetMessage.eLANGUAGE_CODE.CountryCode_KR);
                }
				
                //가격 표시 
                //한정수량 이미지 하단 우측
                Rect trPositionRect = new Rect(mRect.x + 440 * fScale,
                    mRect.y + mRect.height / 2 + 15 * fScale,
                    111 * fScale, 10 * fScale);

                RatePosition = TextureMgr.Instance.DrawFont("font20", trPositionRect, mStrPrice,
                    new Color(1.0f, 0.784f, 0.0f), TextureMgr.AlignOPT.LEFT_MID, 0, fRatio, true, -1, true, false, eCode);


                trPositionRect.y -= 30 * fScale;
                trPositionRect.x += 15 * fScale;

                deco = TextureMgr.Instance.DrawFont("font20", trPositionRect, mStrPrePrice,
                    Color.white, TextureMgr.AlignOPT.LEFT_MID, 0, 1.0f, true, -1, true, false, eCode);

                // The strike-through runs from the previous price's left edge to 5 pixels past its
                // right edge, two scaled units tall around its middle; in this branch it is drawn
                // with no clip check.
                saleLineStartPosition = deco.x;
                saleLineEndPosition = deco.x + deco.width + 5.0f;

                TextureMgr.Instance.DrawSolidRect(saleLineStartPosition, deco.y + deco.height / 2 - 1 * fScale,
                                                  saleLineEndPosition, deco.y + deco.height / 2 + 1 * fScale,
                                                  new Color(0.254f, 0.254f, 0.254f));
            }

            //번들 상품끝 
            return;
        }

        // Set only for sale products whose strike-through fits vertically inside InAppManager's
        // clip rect, so a row scrolled outside the list area draws no stray bar.
        bool bLineInClip = false;

        if (_data._bSale)
        {
			Rect trPositionRect = new Rect(mRect.x + 440 * fScale,
										   mRect.y + mRect.height / 2 + 15 * fScale,
										   111 * fScale, 10 * fScale);

			RatePosition = TextureMgr.Instance.DrawFont( "font20", trPositionRect , mStrPrice,
            Color.white, TextureMgr.AlignOPT.LEFT_MID, 0, fRatio, true, -1, true, false, eCode);


			trPositionRect.y -= 30 * fScale;
			trPositionRect.x += 15 * fScale;

			// The previous price is drawn in dark gray at normal size, and its returned rect
			// positions both the strike-through and the small currency mark.
			deco = TextureMgr.Instance.DrawFont("font20", trPositionRect, mStrPrePrice,
			new Color(0.254f, 0.254f, 0.254f), TextureMgr.AlignOPT.LEFT_MID, 0, 1.0f, true, -1, true, false, eCode);


            saleLineStartPosition = deco.x;
            saleLineEndPosition = deco.x + deco.width + 5.0f;

            // The bar's top must be below the clip top and its bottom at or above the clip bottom,
            // e.g. a clip from y 100 to 500 accepts a bar spanning 200 to 202 but rejects one
            // spanning 499 to 501.
            if (deco.y + deco.height / 2 - 1 * fScale > Singleton<InAppManager>.Instance._clipRect.y
                && deco.y + deco.height / 2  + 1 * fScale <= Singleton<InAppManager>.Instance._clipRect.y + Singleton<InAppManager>.Instance._clipRect.height)
            {
                bLineInClip = true;
            }
         
        }
        else
        {
            // Without a sale there is no previous price, so the single price is centered
            // vertically on the button instead of being shifted down.
            RatePosition = TextureMgr.Instance.DrawFont("font20", new Rect(mRect.x + 440 * fScale,
                                           mRect.y + mRect.height / 2,
                                           111 * fScale,10 * fScale), mStrPrice,
                                           Color.white, TextureMgr.AlignOPT.LEFT_MID, 0, fRatio, true, -1, true, false, eCode);
        }

        if (_texMoney != null)
        {
            if (_data._bSale)
            {
                // On sale, a 0.7-scale mark goes beside the previous price and a full-size mark
                // beside the current price; without a sale one mark sits at a fixed height near
                // the price.
                TextureMgr.Instance.DrawInfo(_texMoney, new Vector2(deco.x + 21 * fScale,
                                                                            deco.y - 3 * fScale),
                                                                            new Vector2(0.7f, 0.7f),
                                             Color.white, TextureMgr.AlignOPT.RIGHT_TOP);

                TextureMgr.Instance.DrawInfo(_texMoney, new Vector2(RatePosition.x + 23 * fScale,
                                                                            RatePosition.y - 3 * fScale),                                            
                                            TextureMgr.AlignOPT.RIGHT_TOP);
            }
            else
            {
                TextureMgr.Instance.DrawInfo(_texMoney, new Vector2(RatePosition.x + 23 * fScale,
                                                            mRect.y + 25 * fScale),
                                                                                        TextureMgr.AlignOPT.RIGHT_TOP);
            }

        }


        // The strike-through is drawn after the currency marks, so it lies over them where they
        // overlap.
        if(_data._bSale && bLineInClip)
        {
            TextureMgr.Instance.DrawSolidRect(saleLineStartPosition, deco.y + deco.height / 2 - 1 * fScale ,
                                              saleLineEndPosition, deco.y + deco.height / 2 + 1 * fScale ,
                                              new Color(0.254f, 0.254f, 0.254f));
        }
       
        //전체 이미지
        TextureMgr.Instance.DrawInfo(_texItem, new Vector2(mRect.x + 0 * fScale,
                                                     mRect.y + 0 * fScale),
                                                    new Vector2(0.9f, 0.9f),
                                                    Color.white, TextureMgr.AlignOPT.LEFT_TOP);

        // The first plus count is formatted with digit grouping and colored by its plus type for
        // the non-card layout.
        string strPlusCounut1 = string.Format("{0:n0}", _data.GetPlusItem(1)._nPlusCount);
        Color TextColor1 = GetPlusTypecolor(_data.GetPlusItem(1)._plusType);

        // Cards show their name instead of a count, in black on the hot background and in the
        // plus-type color otherwise.
        if (_bDrawItemName)
        {
            if (!_data._bHot)
            {
                TextureMgr.Instance.DrawFont("font30", mRect.x + 92 * fScale,
                                           mRect.y + mRect.height / 2,
                                           _strItemName,
                                           TextColor1, TextureMgr.AlignOPT.LEFT_MID, 0, 0.85f,
                                           true, -1, true, false, NetMessage.eLANGUAGE_CODE.CountryCode_KR);
            }
            else
            {
                TextureMgr.Instance.DrawFont("font30", mRect.x + 92 * fScale,
                                                         mRect.y + mRect.height / 2,
                                                         _strItemName,
                                                         Color.black, TextureMgr.AlignOPT.LEFT_MID, 0, 0.85f,
                                                         true, -1, true, false, NetMessage.eLANGUAGE_CODE.CountryCode_KR);
            }

        }
        else
        {
            // Non-card items show the first plus count in the larger main font at 1.2 scale where
            // a card name would be.
            TextureMgr.Instance.DrawFont("font30_Main", mRect.x + (92 * fScale),
			                                           mRect.y + (mRect.height / 2),
			                                           strPlusCounut1,
			                                           TextColor1, TextureMgr.AlignOPT.LEFT_MID, 0, 1.2f,
			                                           true, -1, true, false, NetMessage.eLANGUAGE_CODE.CountryCode_KR);
        }


        // The second plus item is drawn only when one exists: background, localized label, count,
        // then its icon aligned to the count's left edge through the returned rect.
        if (_data.GetPlusItem(2)._plusType != NetMessage.ePLUS_TYPE.PLUS_NONE)
        {
            Color TextColor2 = GetPlusTypecolor(_data.GetPlusItem(2)._plusType);

             //보너스 base
            TextureMgr.Instance.DrawInfo(_texPlusItem2Bg, new Vector2(mRect.x + 291 * fScale,
                                                            mRect.y + 40 * fScale),
                                                TextureMgr.AlignOPT.LEFT_TOP);


            //보너스
            string strPlusCounut2 = string.Format("{0:n0}", _data.GetPlusItem(2)._nPlusCount);
            TextureMgr.Instance.DrawFont("font20", mRect.x + 324 * fScale,
                                                                mRect.y + 18 * fScale,
                                                                Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_361"), new Color(0.157f, 0.157f, 0.157f), TextureMgr.AlignOPT.LEFT_TOP, 0, 0.9f,
                                                                true, -1, true, false, NetMessage.eLANGUAGE_CODE.CountryCode_KR);
            // deco is reused here to hold the count text's rect, which places the plus-type icon
            // just left of the number.
            deco =   TextureMgr.Instance.DrawFont("font30_Main", mRect.x + 311 * fScale,
                                                                mRect.y + 41 * fScale,
                                                                strPlusCounut2, TextColor2, TextureMgr.AlignOPT.LEFT_TOP, 0, 0.9f,
                                                                true, -1, true, false, NetMessage.eLANGUAGE_CODE.CountryCode_KR);


            TextureMgr.Instance.DrawInfo(_texPlusItemType2, new Vector2(deco.x + 5 * fScale ,
                                                                        mRect.y + 37 * fScale),
                                                        new Vector2(1.0f, 1.0f),
                                                        Color.white,   TextureMgr.AlignOPT.RIGHT_TOP);
                              

        }

        //세일마크나 New 마크 표시 
        if (_texShopEvent != null)
        {
            // Drawn after the row content and offset two scaled units up and left so the band
            // overlaps the button's top-left corner.
            TextureMgr.Instance.DrawInfo(_texShopEvent, new Vector2(mRect.x - 2 * fScale, mRect.y - 2 * fScale), TextureMgr.AlignOPT.LEFT_TOP);
        }

        // The badge image and percentage text share the same horizontal center, with the text 14
        // scaled units lower than the image.
        if (!string.IsNullOrEmpty(_strBonusRate))
        {
            TextureMgr.Instance.DrawInfo(_texBonusRate, new Vector2(mRect.x + 282 * fScale,
                                                                     mRect.y + 8 * fScale), TextureMgr.AlignOPT.CENTER_TOP);


            TextureMgr.Instance.DrawFont("font30", mRect.x + 282 * fScale,
                                                                    mRect.y + 22 * fScale, _strBonusRate,
                                                                    Color.white, TextureMgr.AlignOPT.CENTER_TOP, 0, 0.8f,
                                                                    true, -1, true, false, NetMessage.eLANGUAGE_CODE.CountryCode_KR);

        }
    }

    /// <summary>
    /// The base click handling runs first; monthly bundles then go through CheckAndBuyItem with
    /// their type and shop id, and every other product is bought directly by shop id.
    /// </summary>
    public override void ClickAction()
    {
        base.ClickAction();
        //일반/번들 구분 
        if (_data._eInappType == NetMessage.eINAPP_TYPE.INAPP_BUNDLE_MONTHLYBUY)
        {
            Singleton<InAppManager>.Instance.CheckAndBuyItem(_data._eInappType, _data._nShopId);
        }
        else
        {
            Singleton<InAppManager>.Instance.BuyItem(_data._nShopId);
        }

    }

    /// <summary>
    /// Energy is green, drink orange and cash gold; event items and every unmapped type fall back
    /// to white.
    /// </summary>
    private Color GetPlusTypecolor(NetMessage.ePLUS_TYPE plusType)
    {
        if (plusType == NetMessage.ePLUS_TYPE.PLUS_ENERGY)
        {
            return new Color(0.686f, 1.0f, 0.352f);
        }
        if (plusType == NetMessage.ePLUS_TYPE.PLUS_DRINK)
        {
            return new Color(1.0f, 0.509f, 0.196f);
        }
        if (plusType == NetMessage.ePLUS_TYPE.PLUS_CASH)
        {
            return new Color(1.0f, 0.784f, 0.0f);
        }
        if (plusType == NetMessage.ePLUS_TYPE.PLUS_EVENT_ITEM)
        {
            return Color.white;
        }
        return Color.white;
    }

    /// <summary>
    /// Maps a plus type to an icon texture name; unmapped types, including PLUS_NONE, return an
    /// empty string that the constructor passes on to GetInfo unchanged.
    /// </summary>
    private string GetPlusItemIconName(NetMessage.ePLUS_TYPE type)
    {
        if (type == NetMessage.ePLUS_TYPE.PLUS_CHANCE)
        {
            return "ios_img_main_chancemark";
        }

        if (type == NetMessage.ePLUS_TYPE.PLUS_DRINK)
        {
            return "ios_img_main_drink";
        }

        if (type == NetMessage.ePLUS_TYPE.PLUS_EXP)
        {
            return "ios_img_main_exp";
        }

        if (type == NetMessage.ePLUS_TYPE.PLUS_ENERGY)
        {
            return "ios_img_main_gpmark";
        }

        if (type == NetMessage.ePLUS_TYPE.PLUS_CASH)
        {
            return "ios_img_main_cashmark";
        }

        return string.Empty;

    }
}
