/*
 * Builds a trophy upgrade popup and its buttons. The popup's constructor looks up the trophy's XML
 * data, formats the current and next waiting times as mm:ss, and computes a mileage figure. It
 * also creates a help button and a price button as children. Draw paints the background, texts,
 * times and arrow, then calls base.Draw so the children appear on top. The price button turns the
 * shop entry's money type into a currency and icon; a click either opens the in-app store or
 * records the purchase and sends a buy request. Two small buttons close the parent popup or open a
 * trophy popup.
 */
using gs;
using UnityEngine;

/// <summary>
/// Popup showing how the waiting time changes after an upgrade, plus the mileage earned, with the
/// buy button at the bottom centre.
/// </summary>
public class UI_TrophyUpgradePopupImpl : GuiControl
{
    private TexInfo mBG;
    TrophyShopData mShopData;
    TrophyXmlData mXmldata;
    string mTitle;
    string mWatingTimeStr;
    string mCurrWholeRemainTime;
    string mUpgradeRemainTime;
    string mPrice;
    string mAcquireMsg;
    UI_TrophyUpgradePriceBtn mTrophyPriceBtn;
    TrophyBase mTrophyData;

    TexInfo mUpgradeArrow;
    TexInfo mPlusMileage;

    public UI_TrophyUpgradePopupImpl(GuiControl parent, TrophyBase trophy, TrophyShopData shopData)
    {
        mShopData = shopData;
        mBG   = TaiManager.Instance.GetInfo("ios_img_popup_result_bg"); 
        // The popup rect takes the background texture's size, centred in the parent, and Init runs
        // before any child control is created with this popup as parent.
        OriginalInfo oriInfo   = TextureMgr.AdjRect(parent, TextureMgr.AlignOPT.CENTER_MID, 0.0f, 0, mBG.Width, mBG.Height);
        Init(parent, oriInfo);

        mTrophyData = trophy;
        if(mTrophyData != null)
        {
            // mXmldata is assigned only when a trophy is passed.
            mXmldata = Singleton<TrophyMgr>.Instance.GetData(mTrophyData.mTrophyInfo.trophyId);
        }

        mUpgradeArrow = TaiManager.Instance.GetInfo("upgrade_arrow");

        // The waiting time is split into a quotient and remainder of 60, each padded to two
        // digits; with integer values, 125 gives "02:05".
        mCurrWholeRemainTime = string.Format("{0:00}:{1:00}", mXmldata.GetWaitingTime(mTrophyData.mTrophyInfo.trophyCount) / 60, mXmldata.GetWaitingTime(mTrophyData.mTrophyInfo.trophyCount) % 60);
        // The same format for trophyCount + 1, the level after the upgrade; Draw shows it in
        // orange to the right of the arrow.
        mUpgradeRemainTime = string.Format("{0:00}:{1:00}", mXmldata.GetWaitingTime(mTrophyData.mTrophyInfo.trophyCount + 1) / 60, mXmldata.GetWaitingTime(mTrophyData.mTrophyInfo.trophyCount + 1) % 60);

        mPlusMileage = TaiManager.Instance.GetInfo("ios_img_shop_mileagebonusbg");

        new UI_MileageHelpBtn(this, TextureMgr.AlignOPT.CENTER_MID, 130, 50);

        // Mileage shown in the bonus strip is the shop cost times the star-shop mileage rate, so a
        // cost of 10 at a rate of 5 shows "50".
        mPrice = string.Format("{0}", mShopData.nMoneyCount * Singleton<MileageManager>.Instance.GetMileagePoint(MileagePointInfo.MileagePointType.eStarShop));

        mAcquireMsg = Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_898",false);
        mTitle = Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_1333",false);
        mWatingTimeStr = Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_1334",false);

        // The button text is the raw cost; the button parses it back into its price field.
        mTrophyPriceBtn = new UI_TrophyUpgradePriceBtn(this, "ios_btn_popup_01_normal", "ios_btn_popup_01_click", mShopData.nMoneyCount.ToString(), "font30", Color.black
             , TextureMgr.AlignOPT.CENTER_BOT, 0.0f, 33f, mShopData);
    }

    public override void Draw(Material mat)
    {
        // Drawing order matters: the background first, the texts and icons over it, and base.Draw
        // last so the child buttons sit on top.
        TextureMgr.Instance.DrawInfo(mBG, mRect.center, new Vector2(1f, 1f), Color.white,TextureMgr.AlignOPT.CENTER_MID);

        TextureMgr.Instance.DrawFont("font30", mRect.x + mRect.width * 0.5f, mRect.y + 51f * SCALE, mTitle, Color.white, TextureMgr.AlignOPT.CENTER_MID);

        TextureMgr.Instance.DrawFont("font30", mRect.center.x, mRect.center.y - 40f * SCALE,
            mWatingTimeStr, Color.white, TextureMgr.AlignOPT.CENTER_MID,0,0.85f);

        // The current time sits 67 scaled units left of centre and the next time 70 right, with
        // the arrow between them at +7.
        TextureMgr.Instance.DrawFont("font30", mRect.center.x -(67) * SCALE, mRect.center.y + 10f * SCALE,
            mCurrWholeRemainTime, Color.white, TextureMgr.AlignOPT.CENTER_MID, 0, 0.9f);

        TextureMgr.Instance.DrawFont("font30", mRect.center.x + (70) * SCALE, mRect.center.y + 10f * SCALE,
            mUpgradeRemainTime, gs.gsColor.Orange, TextureMgr.AlignOPT.CENTER_MID, 0, 0.9f);

        TextureMgr.Instance.DrawInfo(mUpgradeArrow, new Vector2(mRect.center.x + (7)*SCALE, mRect.center.y + 10 * SCALE),
            new Vector2(1f, 1f), Color.white, TextureMgr.AlignOPT.CENTER_MID);

        //마일리지 보너스
        TextureMgr.Instance.DrawInfo(mPlusMileage, new Vector2(mRect.center.x, mRect.center.y + 70 * SCALE), 
            new Vector2(1f, 1f), Color.white,TextureMgr.AlignOPT.CENTER_MID);

        // The mileage number is left-aligned from -80 and the acquire text right-aligned at +100,
        // so both fit inside the bonus strip drawn at +70.
        TextureMgr.Instance.DrawFont("font30_Main", mRect.center.x + (-80) * SCALE, mRect.center.y + (72) * SCALE, mPrice, gsColor.SmoothRed2
    , TextureMgr.AlignOPT.LEFT_MID);
        TextureMgr.Instance.DrawFont("font20", mRect.center.x + (100) * SCALE, mRect.center.y + (70) * SCALE, mAcquireMsg, Color.white, TextureMgr.AlignOPT.RIGHT_MID);

        base.Draw(mat);
    }
}

/// <summary>
/// Buy button for a trophy shop entry; it shows the cost beside a currency icon and checks the
/// player's balance before sending the purchase.
/// </summary>
public class UI_TrophyUpgradePriceBtn : Gui2ImgTextBtn
{
    protected TexInfo               mPriceMark;
    private TrophyShopData       mTrophyShopData;
    protected gs.eMoneyType         moneyType;
    protected eErrorType            mErrorType  = eErrorType.eErrorType_NONE;
    protected UnityEngine.Color     m_sTextOriColor;
    public int price;

    public UI_TrophyUpgradePriceBtn(GuiControl parent, string imgName, string downImage, string btnText,
            string fontName, UnityEngine.Color color, TextureMgr.AlignOPT alignOpt, float marginx, float marginy,
            TrophyShopData trophyData)
            : base(parent, imgName, downImage, btnText, fontName, color, alignOpt, marginx, marginy, ConstEHeader.EHTYPE.EH_NONE, 0.8f, false)
    {
        mTrophyShopData = trophyData;

        // The money type is matched case-insensitively through ToUpper. PAIDSP counts as STAR and
        // PAIDGP as GP, so each check uses the free plus paid balance. Any other string leaves
        // mPriceMark null and moneyType at its default.
        if (mTrophyShopData.strMoneyType.ToUpper() == "STAR")
        {
            // CheckMoneyLimit, given the server country and locale index, picks between two icon
            // sets.
            if (Singleton<FlagLimitMgr>.Instance.CheckMoneyLimit( Singleton<ConnectMgr>.Instance.m_strGameServerCountry, Singleton<LocalizedMgr>.Instance.LocalIndex))
                mPriceMark = TaiManager.Instance.GetInfo("ios_img_cashmark");
            else
                mPriceMark = TaiManager.Instance.GetInfo("ios_img_main_cashmark");
            moneyType = gs.eMoneyType.eMoneyType_STAR;
        }
        else if (mTrophyShopData.strMoneyType.ToUpper() == "GP")
        {
            if (Singleton<FlagLimitMgr>.Instance.CheckMoneyLimit( Singleton<ConnectMgr>.Instance.m_strGameServerCountry, Singleton<LocalizedMgr>.Instance.LocalIndex))
                mPriceMark = TaiManager.Instance.GetInfo("ios_img_gpmark");
            else
                mPriceMark = TaiManager.Instance.GetInfo("ios_img_main_gpmark");

            moneyType = gs.eMoneyType.eMoneyType_GP;
        }
        else if (mTrophyShopData.strMoneyType.ToUpper() == "PAIDSP")
        {
            if (Singleton<FlagLimitMgr>.Instance.CheckMoneyLimit( Singleton<ConnectMgr>.Instance.m_strGameServerCountry, Singleton<LocalizedMgr>.Instance.LocalIndex))
                mPriceMark = TaiManager.Instance.GetInfo("ios_img_paidcashmark");
            else
                mPriceMark = TaiManager.Instance.GetInfo("ios_img_main_cashmark");

            moneyType = gs.eMoneyType.eMoneyType_STAR;
        }
        else if (mTrophyShopData.strMoneyType.ToUpper() == "PAIDGP")
        {
            if (Singleton<FlagLimitMgr>.Instance.CheckMoneyLimit( Singleton<ConnectMgr>.Instance.m_strGameServerCountry, Singleton<LocalizedMgr>.Instance.LocalIndex))
                mPriceMark = TaiManager.Instance.GetInfo("ios_img_paidgpmark");
            else
                mPriceMark = TaiManager.Instance.GetInfo("ios_img_main_gpmark");

            moneyType = gs.eMoneyType.eMoneyType_GP;
        }
        m_sTextOriColor = mTextColor;

        // Price comes from the button text; if the text is not an integer, the shop entry's
        // nMoneyCount is used instead.
        if(!int.TryParse(btnText, out price))
        {
            price = mTrophyShopData.nMoneyCount;
        }
    }
    
    protected override void DrawText()
    {
        float fScale            = TextureMgr.Instance.SCALE;

        // A zero or negative cost shows a localized label in place of the price and icon.
        if (0 >= mTrophyShopData.nMoneyCount)
        {
            TextureMgr.Instance.DrawFont("font30", mRect.x + mRect.width / 2f, mRect.y + mRect.height / 2f,
            Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_494",false), GetTextColor(), TextureMgr.AlignOPT.CENTER_MID);
        }
        else if (mErrorType == eErrorType.eErrorType_InvenCount || mErrorType == eErrorType.eErrorType_NotSell)
        {
            // For the inventory-count and not-sold errors, the plain button text is drawn with no
            // currency icon.
            TextureMgr.Instance.DrawFont("font30", mRect.x + mRect.width / 2f, mRect.y + mRect.height / 2f,
            mBtnText, GetTextColor(), TextureMgr.AlignOPT.CENTER_MID);
        }
        else
        {
            // Four leading spaces leave room for the currency icon. The icon is drawn at the left
            // edge of the rect returned for the text, raised by 4 scaled units.
            string sTag                   = string.Format("    {0}", mBtnText);

            Rect rect                   = TextureMgr.Instance.DrawFont("font30_Main", mRect.x + mRect.width / 2f, mRect.y + mRect.height / 2f,
                            sTag, GetTextColor(), TextureMgr.AlignOPT.CENTER_MID);

            TextureMgr.Instance.DrawInfo(mPriceMark, rect.x, rect.y - 4 * TextureMgr.Instance.SCALE, TextureMgr.AlignOPT.LEFT_TOP);
        }
    }

    protected override Color GetTextColor()
    {
        // The text turns white while the button is held down and uses the normal colour otherwise.
        return mMouseDown ? Color.white : mTextColor;
    }

    public override void ClickAction()
    {
        // The base click handling runs before the balance check, even when the click ends in the
        // store.
        base.ClickAction();

        NetMessage.CHAR_INFO_ my = Singleton<RoomManager>.Instance.MyPlayer.m_MyInfo;
        // Only the chosen currency's free plus paid balance is compared; an equal balance counts
        // as enough. Any moneyType other than STAR is checked against the GP balances.
        if (price > (moneyType == gs.eMoneyType.eMoneyType_STAR ? my.star + my.paidStar : my.gpMoney + my.paidGpMoney))
        {
            // Short of the price (the money error), a click opens the in-app store for the shortfall,
            // price minus free plus paid balance. Price 100 with 30 free and 20 paid stars asks
            // for 50.
            if (moneyType == gs.eMoneyType.eMoneyType_STAR)
                Singleton<InAppManager>.Instance.InAppOpen(InAppData.eCategory.CATEGORY_SP, price - (Singleton<RoomManager>.Instance.MyPlayer.m_MyInfo.star + Singleton<RoomManager>.Instance.MyPlayer.m_MyInfo.paidStar), true);
            else if (moneyType == gs.eMoneyType.eMoneyType_GP)
                Singleton<InAppManager>.Instance.InAppOpen(InAppData.eCategory.CATEGORY_GP, price - (Singleton<RoomManager>.Instance.MyPlayer.m_MyInfo.gpMoney + Singleton<RoomManager>.Instance.MyPlayer.m_MyInfo.paidGpMoney), true);
            return;
        }

        if (mTrophyShopData != null)
        {
            // RunEvent raises "OK" to listeners before the purchase state is set and the request
            // is sent.
            RunEvent(this, "OK");

            Singleton<LogManager>.Instance.LogWarning("trophy id : " + mTrophyShopData.nTrophyID + " shopid : " + mTrophyShopData.nShopID);
            // TrophyShopMgr is given the trophy-room category and this shop entry before
            // GAME_REQ_TROPHY_BUY is sent with the entry's shop id.
            Singleton<TrophyShopMgr>.Instance.buyTrophyType = TrophyShopMgr.eTrophyCategory.TROPHYROOM;
            Singleton<TrophyShopMgr>.Instance.buyTrophyShopData = mTrophyShopData;
            Singleton<CNetwork>.Instance.GAME_REQ_TROPHY_BUY(mTrophyShopData.nShopID);
        }
    }
}

/// <summary>
/// Close button for a trophy popup; it acts on its parent control.
/// </summary>
public class UI_TrophyPopupClose : Gui2ImgBtn
{
    public UI_TrophyPopupClose(GuiControl parent, TextureMgr.AlignOPT alignOpt, float marginx, float marginy)
           : base(parent, "ios_btn_popup_close_normal", "ios_btn_popup_close_click", alignOpt, marginx, marginy, ConstEHeader.EHTYPE.EH_NONE,1f)
    {
    }

    public override void ClickAction()
    {
        // The lobby banner prefab is shown again before the parent popup is destroyed.
        UIManager.Instance.UGUIPrefabShow<UI_LobbyBanner>(true);
        Parent.Destroy(false);
    }
}

/// <summary>
/// Question-mark button that opens a trophy popup for the trophy it was given.
/// </summary>
public class UI_TrophyPopupAccuInfoBtn : Gui2ImgBtn
{
    private TrophyBase mTrophyData;

    public UI_TrophyPopupAccuInfoBtn(GuiControl parent, TextureMgr.AlignOPT alignOpt, float marginx, float marginy, TrophyBase trophy)
           : base(parent, "friends_info_question_mark", "friends_info_question_mark", alignOpt, marginx, marginy, ConstEHeader.EHTYPE.EH_NONE, 1f)
    {
        mTrophyData = trophy;
    }

    public override void Draw(Material mat)
    {
        base.Draw(mat);
    }

    public override void ClickAction()
    {
        // A new UI_TrophyPopup is opened on the top-level canvas with this trophy and a null third
        // argument; the current popup stays open.
        new UI_TrophyPopup(GuiManager.Instance.Canvas, mTrophyData, null);
    }
}
