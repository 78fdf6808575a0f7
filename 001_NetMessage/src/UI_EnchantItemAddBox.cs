/*
 * Popup that sells one extra enchant try for the EnchantManager's current main item. The
 * constructor reads the item's try counts, checks whether the player can pay the price and, if
 * not, builds a shortfall message and marks the buy button as failing. The button then either
 * sends a club or golf bag try expansion request or opens the in-app shop for the missing amount
 * and closes the popup.
 */
using System;
using NetMessage;
using UnityEngine;

public class UI_EnchantItemAddBox : UI_MessageBox
{
    InvenItemBase mInvenItem = null;
    int mCurRank;
    int mNextRank;
    int mCurTry;
    int mNextTry;
    TexInfo mBGTex;
    string mBoxName;
    string mDesc;
    string mCondition;
    string mTitle;
    protected Rect mTextRect;
    gs.PRICE_TYPE mMoneyType;
    int mMoney;

    /// <summary>
    /// Precondition: EnchantManager.MainItem must be set and carry equipment enchant data, because
    /// it is read directly without a null check.
    /// </summary>
    public UI_EnchantItemAddBox(gs.PRICE_TYPE eMoneyType, int nMoney)
        : base(string.Empty, false, eMsgBoxAlign.CENTER)
    {
        OriginalInfo oriInfo = TextureMgr.AdjRect(ControlRt, TextureMgr.AlignOPT.CENTER_MID, 0, 0, 572, 430);
        mTextRect = oriInfo.rt;

        mMoneyType = eMoneyType;
        mMoney = nMoney;
        
        mInvenItem = Singleton<EnchantManager>.Instance.MainItem;
        mCurRank = (int)Singleton<EnchantManager>.Instance.MainItem.m_EquipInven.enchantInfo.enchantRankMax;
        // The try value is the max minus the count. For example, with a max of 10 and a count of
        // 3, mCurTry is 7 and mNextTry is 8, and these two numbers go into the description text.
        mCurTry = Singleton<EnchantManager>.Instance.MainItem.m_EquipInven.enchantInfo.enchantTryCountMax - Singleton<EnchantManager>.Instance.MainItem.m_EquipInven.enchantInfo.enchantTryCount;
        mNextRank = mCurRank + 1;
        mNextTry = mCurTry + 1;
        mTitle = Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_419");
        mBGTex = TaiManager.Instance.GetInfo("ios_img_popup_buyitem");

        // 텍스트
        mBoxName = Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_303");


        int nMinusCount = 0;
        bool bError = false;
        // When the price can't be paid, the shortfall is the price minus the current balance. For
        // example, a GP price of 500 with 320 GP gives 180, which is shown in the message and
        // handed to the button as the amount to buy.
        if (CUtil.Instance.CheckPriceCondition(mMoney, mMoneyType) == false)
        {
            bError = true;
            // GP or SP 부족
            if (mMoneyType == gs.PRICE_TYPE.PRICE_TYPE_GP)
            {
                mCondition = string.Format(Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_420"), mMoney - Singleton<RoomManager>.Instance.MyPlayer.m_MyInfo.gpMoney);
                nMinusCount = mMoney - Singleton<RoomManager>.Instance.MyPlayer.m_MyInfo.gpMoney;
            }
            else if (mMoneyType == gs.PRICE_TYPE.PRICE_TYPE_SP)
            {
                mCondition = string.Format(Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_393"), mMoney - Singleton<RoomManager>.Instance.MyPlayer.m_MyInfo.star);
                nMinusCount = mMoney - Singleton<RoomManager>.Instance.MyPlayer.m_MyInfo.star;
            }
        }

        // The description is built for every case; only mCondition depends on affordability, and
        // it stays unset when the player can pay.
        mDesc = string.Format(Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_391"), mCurTry, mNextTry);
        

        
        // 버튼
        new UI_EnchantItemAddBoxBtn(this
                        , "ios_btn_popup_01_normal"
                        , "ios_btn_popup_01_click"
                        , mMoneyType
                        , mMoney.ToString()
                        , "font30"
                        , Color.black
                        , TextureMgr.AlignOPT.CENTER_MID
                        , 0
                        , 163
                        , bError
                        , nMinusCount);

        // 닫기            
        new UI_FashionCollectionMgsBoxCloseBtn(this
                       , "ios_btn_popup_close_normal"
                       , "ios_btn_popup_close_click"
                       , TextureMgr.AlignOPT.CENTER_MID
                       , 269
                       , -200);
    }

    public override void DrawBG()
    {
        float fSCALE = TextureMgr.Instance.SCALE;
        // The background texture is centred on the control's rect.
        TextureMgr.Instance.DrawInfo(mBGTex, mRect.x + mRect.width / 2, mRect.y + mRect.height / 2, TextureMgr.AlignOPT.CENTER_MID);
    }

    public override void DrawMsg()
    {
        float fSCALE = TextureMgr.Instance.SCALE;
        
        // The four text lines sit at fixed offsets (37, 96, 207, 277) from the top of the 572x430
        // text rect, each scaled by SCALE.
        TextureMgr.Instance.DrawFont("font20", mTextRect.x + mTextRect.width / 2, mTextRect.y + 37 * fSCALE
            , mBoxName, Color.white, TextureMgr.AlignOPT.CENTER_MID, 0, 1.5f);
        TextureMgr.Instance.DrawFont("font20", mTextRect.x + mTextRect.width / 2, mTextRect.y + 96 * fSCALE
            , mTitle, gs.gsColor.Orange, TextureMgr.AlignOPT.CENTER_MID);
        TextureMgr.Instance.DrawFont("font20", mTextRect.x + mTextRect.width / 2, mTextRect.y + 207 * fSCALE
            , mDesc, Color.white, TextureMgr.AlignOPT.CENTER_MID);
        TextureMgr.Instance.DrawFont("font20", mTextRect.x + mTextRect.width / 2, mTextRect.y + 277 * fSCALE
            , mCondition, Color.white, TextureMgr.AlignOPT.CENTER_MID, 0, 1.0f);
    }
}

/// <summary>
/// Buy button for the popup. It shows the price with a GP or SP mark and either performs the
/// purchase or sends the player to the shop when the balance is short.
/// </summary>
public class UI_EnchantItemAddBoxBtn : Gui2ImgTextBtn
{
    TexInfo mPriceMark;
    bool mError;
    gs.PRICE_TYPE mType;
    float mDrawWidth;
    int mMinusCount;

    public UI_EnchantItemAddBoxBtn(GuiControl parent, string imgName, string downImage, gs.PRICE_TYPE eType
                                    , string btnText, string fontName, Color color, TextureMgr.AlignOPT alignOpt
                                    , float marginx, float marginy, bool bError, int minusCount)
        : base(parent, imgName, downImage, btnText, fontName, color, alignOpt, marginx, marginy, ConstEHeader.EHTYPE.POPUP, 0.8f, false)
    {
        mType = eType;
        if (mType == gs.PRICE_TYPE.PRICE_TYPE_SP)
        {
            // A price type other than SP or GP leaves mPriceMark unset, and the width calculation
            // below reads it.
            mPriceMark = TaiManager.Instance.GetInfo("ios_img_main_cashmark");
        }
        else if (mType == gs.PRICE_TYPE.PRICE_TYPE_GP)
        {
            mPriceMark = TaiManager.Instance.GetInfo("ios_img_main_gpmark");
        }
        Rect rect = TextureMgr.Instance.GetDrawFontRect("font20", mBtnText, TextureMgr.AlignOPT.LEFT_MID, 0, 1.2f, true);
        mDrawWidth = mPriceMark.Width * TextureMgr.Instance.SCALE + rect.width;
        mMinusCount = minusCount;
        mError = bError;
        // Red text signals that the shown price is more than the balance.
        if (mError)
        {
            mTextColor = Color.red;
        }
    }

    protected override void DrawText()
    {
        // 문자열을 좌향 정렬 후 FullRect로 정하면 복잡할 거 같아서 좌향 정렬,중앙 정렬 따로
        // 돈 문자열 먼저 그린다
        String priceString = string.Format("      {0}",mBtnText);
        Rect fontRt = TextureMgr.Instance.DrawFont("font30"
                                    , mRect.x + mRect.width / 2
                                    , mRect.y + mRect.height / 2
                                    , priceString
                                    , GetTextColor()
                                    , TextureMgr.AlignOPT.CENTER_MID);
        // The mark is placed at the left edge of the rect that DrawFont returned, 4 scaled units
        // higher, so it tracks the centred text's actual position.
        TextureMgr.Instance.DrawInfo(mPriceMark, fontRt.x, fontRt.y - 4 * TextureMgr.Instance.SCALE, TextureMgr.AlignOPT.LEFT_TOP);
    }

    /// <summary>
    /// The affordable path sends a request and leaves the popup open. The short path opens the shop
    /// for mMinusCount and then removes the popup.
    /// </summary>
    public override void ClickAction()
    {
        if (!mError)
        {
            // 강화 진행
            ItemBase baseItem = Singleton<ItemManager>.Instance.GetItem(Singleton<EnchantManager>.Instance.MainItem.m_iItemID);
            // If the main item's definition can't be found, the click does nothing.
            if (null == baseItem)
                return;

            switch ((baseItem.m_eItemType))
            {
                case gs.ITEM_TYPE.ITEM_TYPE_CLUB:
                    Singleton<CNetwork>.Instance.GAME_REQ_CLUB_ENCHANTMAX_EXPANSION(eENCHANT_EXPANSION_TYPE.eENCHANT_EXPANSION__ENCHANTTRY, eENCHANT_EXPANSION_MODE.eENCHANT_EXPANSION_MODE_GAME, Singleton<EnchantManager>.Instance.MainItem.m_shInvenIndex);
                    break;
                case gs.ITEM_TYPE.ITEM_TYPE_GOLFBAG:
                    Singleton<CNetwork>.Instance.GAME_REQ_GOLFBAG_ENCHANTMAX_EXPANSION(eENCHANT_EXPANSION_TYPE.eENCHANT_EXPANSION__ENCHANTTRY, eENCHANT_EXPANSION_MODE.eENCHANT_EXPANSION_MODE_GAME, Singleton<EnchantManager>.Instance.MainItem.m_shInvenIndex);
                    break;
                // Item types other than club and golf bag send no request.
                default:
                    {
                        // 잘못들어간 경우
                        break;
                    }
            }
        }
        else
        {
            // 없는 SP
            // 인앱 구매창 오픈
            if (mType == gs.PRICE_TYPE.PRICE_TYPE_SP)
            {
                Singleton<InAppManager>.Instance.InAppOpen(InAppData.eCategory.CATEGORY_SP, mMinusCount);
            }
            else if (mType == gs.PRICE_TYPE.PRICE_TYPE_GP)
            {
                Singleton<InAppManager>.Instance.InAppOpen(InAppData.eCategory.CATEGORY_GP, mMinusCount);
            }            
            
            // 기존메시지 박스 삭제
            CUtil.Instance.RemoveMessageBox();
        }
    }
}
