/*
 * Shows a centered confirmation popup for buying or renewing an in-app trophy. The constructor
 * looks up the trophy's shop entry through TrophyShopMgr for the description key and in-app shop
 * ID. It reads the price from InAppManager and adds a price button whose event string is "buy" or
 * "reNew", chosen by the renewal flag. Draw picks its layout from the same flag. RunEvent handles
 * that button's event by starting the purchase, then destroying this popup and any open trophy
 * room, while the back key closes the popup through its close-button child.
 */
using UnityEngine;
using NetMessage;

public class UI_InappTrophyBuyPopup : GuiControl
{
    private TexInfo mBG;
    private TexInfo mBG2;
    private TexInfo mTrophyImg;
    private TrophyXmlData mTrophyXmlData;
    private string mTrophyName;
    private string mDesc;
    private string mStrPrice;
    /// <summary>
    /// Kept from the shop entry so RunEvent can pass it to BuyItem long after the constructor
    /// finishes.
    /// </summary>
    private int mInAppShopID;
    /// <summary>
    /// Fixed for the popup's lifetime; it selects the description key, the button's event string
    /// and the Draw layout, so all three always agree.
    /// </summary>
    private bool m_bReNew = false;

    private TexInfo mWarningImg;

    public UI_InappTrophyBuyPopup(GuiControl parent, TrophyXmlData trophyXmlData, bool reNew)
    {

        mTrophyXmlData = trophyXmlData;

        mBG = TaiManager.Instance.GetInfo("ios_img_popup_complete");
        mBG2 = TaiManager.Instance.GetInfo("ios_trophy_room_popup_img");
        mTrophyImg = TaiManager.Instance.GetInfo(mTrophyXmlData.imgName);
        mTrophyName = Singleton<LocalizedMgr>.Instance.GetLocalText(mTrophyXmlData.trophyName);

        m_bReNew = reNew;

        // Loaded for every popup but drawn only when the player's country is "CN"; other countries
        // get localized text in that spot instead.
        mWarningImg = TaiManager.Instance.GetInfo("zhcn_consume_text");

        // Renewal uses the shop entry's second description key, first purchase the plain one; both
        // go through GetLocalText before display.
        if (m_bReNew)
        {
            mDesc = Singleton<LocalizedMgr>.Instance.GetLocalText(Singleton<TrophyShopMgr>.Instance.GetInappTrophyData(mTrophyXmlData.trophyID).strTrophyshop_Popup_Desc1);
        }
        else
        {
            mDesc = Singleton<LocalizedMgr>.Instance.GetLocalText(Singleton<TrophyShopMgr>.Instance.GetInappTrophyData(mTrophyXmlData.trophyID).strTrophyshop_Popup_Desc);
        }

        // The popup takes the background texture's size and is centered on the parent, so mBG must
        // be resolved before this line.
        OriginalInfo pos = TextureMgr.AdjRect(parent, TextureMgr.AlignOPT.CENTER_MID, 0, 0, mBG.Width, mBG.Height);
        Init(parent, pos);

       // The shop entry is fetched again with the same trophy ID to read the in-app shop ID used
       // for the price and the purchase.
       InappTrophyShopData inappTrophyData = Singleton<TrophyShopMgr>.Instance.GetInappTrophyData(mTrophyXmlData.trophyID);

        InAppData data = Singleton<InAppManager>.Instance.GetInAppData(inappTrophyData.nInappShopID);
        mInAppShopID = inappTrophyData.nInappShopID;
        // The price arrives through the out parameter and is passed as the button label.
        Singleton<InAppManager>.Instance.GetPrice(data, out mStrPrice);

        // The event string given here must match RunEvent's comparisons exactly, including case
        // ("reNew", not "renew").
        if (m_bReNew)
        {
            new UI_TextBtnCurrency(this, "starshop_limit_box_bt", "starshop_limit_box_bt_on", mStrPrice, "reNew", TextureMgr.AlignOPT.CENTER_MID, 0.0f, 122f, false);
        }
        else
        {
            new UI_TextBtnCurrency(this, "starshop_limit_box_bt", "starshop_limit_box_bt_on", mStrPrice, "buy", TextureMgr.AlignOPT.CENTER_MID, 0.0f, 122f, false);
        }

        // The extra warning button appears only outside "CN" and when the language index is
        // Korean; in "CN", Draw shows the warning image instead.
        if(!string.Equals(Singleton<GambleMatchManager>.Instance.MyCountry, "CN") && Singleton<LocalizedMgr>.Instance.LocalIndex == (int)eLANGUAGE_CODE.LAN_KR)
        {
            new UI_WarningButton(this, TextureMgr.AlignOPT.CENTER_MID, 210f, 190f, 0.8f);
        }

        // OnKeyEvent finds this button among the children by type to run its click action on the
        // back key.
        new UI_TrophyPopupClose(this, TextureMgr.AlignOPT.CENTER_MID, ValueTester.GetValue(12, 320), ValueTester.GetValue(13, -220));
    }

    public override void Draw(Material mat)
    {

        // Background first so the later text and images land on top; base.Draw runs last so the
        // child buttons draw over everything.
        TextureMgr.Instance.DrawInfo(mBG, mRect.center, new Vector2(1.0f, 1.0f), Color.white, TextureMgr.AlignOPT.CENTER_MID);
        TextureMgr.Instance.DrawFont("font20", mRect.center.x, mRect.y + 52f * SCALE, mTrophyName, Color.white, TextureMgr.AlignOPT.CENTER_MID, 0, 1.5f, true, -1, true);

        // Renewal shows only the description at 178 units; first purchase adds the frame, the
        // trophy image scaled to 0.7 and bottom-aligned at 242, and the description below it at
        // 262. All offsets are in unscaled units multiplied by SCALE.
        if (m_bReNew)
        {
            TextureMgr.Instance.DrawFont("font20", mRect.center.x, mRect.y + 178f * SCALE, mDesc, Color.white, TextureMgr.AlignOPT.CENTER_TOP, 0, 1f, true, -1, true);
        }
        else
        {
            TextureMgr.Instance.DrawInfo(mBG2, new Vector2(mRect.center.x, mRect.y + 174f * SCALE), new Vector2(1.0f, 1.0f), Color.white, TextureMgr.AlignOPT.CENTER_MID);
            TextureMgr.Instance.DrawInfo(mTrophyImg, new Vector2(mRect.center.x, mRect.y + 242f * SCALE), new Vector2(0.7f, 0.7f), Color.white, TextureMgr.AlignOPT.CENTER_BOT);
            TextureMgr.Instance.DrawFont("font20", mRect.center.x, mRect.y + 262f * SCALE, mDesc, Color.white, TextureMgr.AlignOPT.CENTER_TOP, 0, 1f, true, -1, true);
        }

        TextureMgr.Instance.DrawMsgBoxLine(mRect.x + 62f * SCALE, mRect.y + 428f * SCALE, 556f);

        if(string.Equals(Singleton<GambleMatchManager>.Instance.MyCountry, "CN")) // 중국 정발 이슈
        {
            TextureMgr.Instance.DrawInfo(mWarningImg, mRect.x + 330f * SCALE, mRect.y + 460f * SCALE, TextureMgr.AlignOPT.CENTER_MID);
        }
        else
        {
            TextureMgr.Instance.DrawFont("font20", mRect.x + 253f * SCALE, mRect.y + 460f * SCALE, Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_1933"), Color.white, TextureMgr.AlignOPT.CENTER_MID, 0, 0.7f, true, -1, true);
        }

        base.Draw(mat);
    }

    /// <summary>
    /// Every position counts as inside this popup, so hit tests against it succeed regardless of
    /// its rectangle.
    /// </summary>
    public override bool IsContains(Vector2 pos)
    {
        return true;
    }
    
    /// <summary>
    /// Both purchase events take the same steps: start the purchase with the stored shop ID,
    /// destroy this popup, then close the trophy room if TrophyMgr holds one.
    /// </summary>
    protected override void RunEvent(GuiControl sender, string args)
    {
        if (args == "buy")
        {
            Singleton<InAppManager>.Instance.BuyItem(mInAppShopID);
            Destroy();
            if (Singleton<TrophyMgr>.Instance.mTrophyRoom != null)
            {
                Singleton<TrophyMgr>.Instance.mTrophyRoom.Destroy();
            }
        }
        else if(args == "reNew")
        {
            Singleton<InAppManager>.Instance.BuyItem(mInAppShopID);
            Destroy();
            if (Singleton<TrophyMgr>.Instance.mTrophyRoom != null)
            {
                Singleton<TrophyMgr>.Instance.mTrophyRoom.Destroy();
            }
        }
        else
        {
            // Events other than the two purchase strings, such as the close button's, fall through
            // to the base handler.
            base.RunEvent(sender, args);
        }
    }

    public override bool OnKeyEvent(KeyEvent e)
    {
        // On back-key or gamepad-button-0 release, every close-button child runs its click action,
        // the popup destroys itself and the key counts as handled. Any other key returns false and
        // is left unhandled.
        if (e.keyType == KeyEventType.BackKey_Up || e.keyType == KeyEventType.GamepadButton0_Up)
        {
            foreach (GuiControl control in mChildren)
            {
                UI_TrophyPopupClose closebtn = control as UI_TrophyPopupClose;
                if (closebtn != null)
                {
                    closebtn.ClickAction();
                }
            }
            Destroy();
            return true;
        }
        return false;
    }


}
