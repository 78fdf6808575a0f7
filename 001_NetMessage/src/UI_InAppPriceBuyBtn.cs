using UnityEngine;

/// <summary>
/// The price button of an in-app product in the VIP and membership boxes: the store's price of a
/// real-money product or the star price of a star product. A tap buys it: a real-money product
/// through the store's billing (InAppScript.BuyItem), a star product with the star purchase
/// request once its price can be paid; the box decides whether it may be bought (Enable).
/// </summary>
public class UI_InAppPriceBuyBtn : Gui2ImgBtn
{
    private InAppData m_Data;
    private string m_strPrice = string.Empty;
    private string m_strPrePrice = string.Empty;

    public UI_InAppPriceBuyBtn(GuiControl parent, InAppData data, float marginx, float marginy)
        : base(parent, "ios_btn_popup_05_normal", "ios_btn_popup_05_click", TextureMgr.AlignOPT.CENTER_MID, marginx, marginy)
    {
        RefreshItem(data);
    }

    public InAppData Data
    {
        get { return m_Data; }
    }

    public void RefreshItem(InAppData data)
    {
        m_Data = data;
        m_strPrice = string.Empty;
        m_strPrePrice = string.Empty;
        if (data != null)
        {
            Singleton<InAppManager>.Instance.GetPrice(data, out m_strPrice, out m_strPrePrice);
        }
    }

    public override void Draw(Material mat)
    {
        base.Draw(mat);
        TextureMgr.Instance.DrawFont("font30", mRect.center.x, mRect.center.y, m_strPrice, mEnable ? Color.black : Color.gray, TextureMgr.AlignOPT.CENTER_MID, 0, 1f, true, -1, true, false,
            Singleton<InAppManager>.Instance.CurrentCodeToLanguage(true));
    }

    public override void ClickAction()
    {
        if (!mEnable || m_Data == null)
        {
            return;
        }
        base.ClickAction();
        if (m_Data._moneyType == gs.eMoneyType.MoneyType_Cash)
        {
            Singleton<InAppManager>.Instance.BuyShopID = m_Data._nShopId;
            Singleton<InAppManager>.Instance.BuyItemID = m_Data._nItemId;
            InAppScript.Instance.BuyItem(m_Data, false);
        }
        else if (UIManager.Instance.ErrorCheck(m_Data, true) == eErrorType.eErrorType_NONE)
        {
            Singleton<CNetwork>.Instance.GAME_REQ_INAPP_BUY_STAR(m_Data);
        }
    }
}
