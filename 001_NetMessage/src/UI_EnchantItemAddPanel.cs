/*
 * Builds the pop-up panel that offers one more enchant try for the item held by EnchantActionMgr.
 * The constructor reads the item's enchant info, computes the current and next remaining try
 * counts, and checks whether the player can pay the given price. If the player cannot pay, it
 * builds a shortfall message and passes the missing amount to the buy button it creates. Draw
 * renders the try text and the condition text above the child button.
 */
using gs;
using NetMessage;
using UnityEngine;

public class UI_EnchantItemAddPanel : GuiControl
{
    private string mDesc;
    private string mCondition;

    private InvenItemBase mInvenItem;
    private int mCurRank;
    private int mNextRank;
    private int mCurTry;
    private int mNextTry;

    private PRICE_TYPE mMoneyType;
    private int mMoney;

    private short mInvenIndex;

    public UI_EnchantItemAddPanel(GuiControl parent, PRICE_TYPE eMoneyType, int nMoney, short invenIndex)
    {
        OriginalInfo info = TextureMgr.AdjRect(parent, TextureMgr.AlignOPT.CENTER_MID, (float)0, (float)73, (float)680, (float)200);
        Init(parent, info);

        mInvenIndex = invenIndex;

        mMoneyType = eMoneyType;
        mMoney = nMoney;

        mInvenItem = Singleton<EnchantActionMgr>.Instance.Item;

        // Club and golf bag items read the same enchant fields. Any other item type leaves the
        // rank and try counts at zero, so the next try then shows as 1.
        InvenClubItem invenClub = mInvenItem as InvenClubItem;
        if (invenClub != null)
        {
            mCurRank = invenClub.m_Inven.enchantInfo.enchantRankMax;
            // Remaining tries are the maximum minus the tries already used. For example, a maximum
            // of 5 with 2 used gives 3 now and 4 next.
            mCurTry = invenClub.m_Inven.enchantInfo.enchantTryCountMax - invenClub.m_Inven.enchantInfo.enchantTryCount;
        }

        InvenGolfBagItem invenGolfBag = mInvenItem as InvenGolfBagItem;
        if (invenGolfBag != null)
        {
            mCurRank = invenGolfBag.m_Inven.enchantInfo.enchantRankMax;
            mCurTry = invenGolfBag.m_Inven.enchantInfo.enchantTryCountMax - invenGolfBag.m_Inven.enchantInfo.enchantTryCount;
        }

        mNextRank = mCurRank + 1;
        mNextTry = mCurTry + 1;

        int nLackMoney = 0;
        bool bBuy = false;
        // A failed price check marks the button as a purchase and records the shortfall. For
        // example, a GP price of 500 against a balance of 300 gives a missing amount of 200. For
        // other price types, mCondition stays null and the shortfall stays 0.
        if (CUtil.Instance.CheckPriceCondition(mMoney, mMoneyType) == false)
        {
            bBuy = true;

            if (mMoneyType == PRICE_TYPE.PRICE_TYPE_GP)
            {
                mCondition = string.Format(Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_420", false), mMoney - Singleton<RoomManager>.Instance.MyPlayer.m_MyInfo.gpMoney);
                nLackMoney = mMoney - Singleton<RoomManager>.Instance.MyPlayer.m_MyInfo.gpMoney;
            }
            else if (mMoneyType == PRICE_TYPE.PRICE_TYPE_STAR)
            {
                mCondition = string.Format(Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_393", false), mMoney - Singleton<RoomManager>.Instance.MyPlayer.m_MyInfo.star);
                nLackMoney = mMoney - Singleton<RoomManager>.Instance.MyPlayer.m_MyInfo.star;
            }
        }
        mDesc = string.Format(Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_391"), mCurTry, mNextTry);
        // The button is created after the text fields are set, and it receives the price, the
        // purchase flag and the shortfall.
        new UI_EnchantItemAddBoxBtn(this, @"ios_btn_popup_01_normal", @"ios_btn_popup_01_click", mMoneyType, mMoney.ToString(), "font30", Color.black, TextureMgr.AlignOPT.RIGHT_BOT, 0f, 0f, bBuy, nLackMoney);
    }

    public override void Draw(Material mat)
    {
        float SCALE = TextureMgr.Instance.SCALE;
        // Both texts are drawn before base.Draw, so child controls render on top. They sit 70 and
        // 120 scaled units below the panel's top edge.
        TextureMgr.Instance.DrawFont("font20", this.mRect.center.x, this.mRect.y + 70 * SCALE, mDesc, Color.white, TextureMgr.AlignOPT.CENTER_MID, 0, 1.0f, true, -3);
        TextureMgr.Instance.DrawFont("font20", this.mRect.center.x, this.mRect.y + 120 * SCALE, mCondition, Color.white, TextureMgr.AlignOPT.CENTER_MID, 0, 1.0f, true, -3);
        base.Draw(mat);
    }

}
