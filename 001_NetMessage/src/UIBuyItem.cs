using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Base of the buy popups (prefab MessageBox/UIBuyItem): the goods or in-app product, its price,
/// bonus and mileage, and the buy and close buttons. SetUIGoods fills it from shop goods;
/// subclasses fill it from an in-app product in SetUIInApp.
/// </summary>
public class UIBuyItem : UIBase
{
    public const string PREFAB_PATH = "MessageBox/UIBuyItem";

    public UIText Title;
    public UIText ItemName;
    public Image ItemImage;
    public UIText ItemCount;
    public UIText Explanation;
    public Image PriceMoneyType;
    public UIText Price;
    public GameObject SaleObj;

    public GameObject BonusObj;
    public Image BonusMoneyType;
    public UIText BonusPrice;

    public GameObject MileageObj;
    public UIText MileageBonus;
    public Button MileageHelpBtn;

    public Button OkBtn;
    public Button Close;

    protected GoodsBase m_Goods;
    protected InAppData m_InAppData;
    protected ItemBase m_itemInfo;
    protected int mPrice;
    protected gs.PRICE_TYPE m_ePriceType;
    protected eErrorType mErrorType = eErrorType.eErrorType_NONE;
    protected bool m_bSale;

    public override bool IsPopup
    {
        get { return true; }
    }

    public override bool OnBackButton()
    {
        Pop(true);
        return true;
    }

    /// <summary>
    /// The item, price and bonus of the goods; the price turns red when a check fails.
    /// </summary>
    public virtual void SetUIGoods(GoodsBase goods, bool IsSale = false)
    {
        m_Goods = goods;
        m_bSale = IsSale;
        m_ePriceType = goods.m_ePriceType;
        m_itemInfo = goods.m_Item;
        mPrice = Singleton<GoodsManager>.Instance.GetPrice(goods);

        Title.text = Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_303");
        ItemName.text = m_itemInfo != null ? Singleton<LocalizedMgr>.Instance.GetLocalText(m_itemInfo.m_strName) : string.Empty;
        ItemImage.sprite = UIManager.GetItemSprite(m_itemInfo);
        ItemCount.text = string.Empty;
        Explanation.text = Singleton<LocalizedMgr>.Instance.GetLocalText(goods.m_strShopIdText);

        UIManager.SetMoneyPriceText(m_ePriceType, mPrice, PriceMoneyType, Price);

        mErrorType = UIManager.Instance.ErrorCheck(goods, false, 1);
        Price.color = mErrorType == eErrorType.eErrorType_NONE ? Color.white : Color.red;

        SetSale();
        SetPlusItem();
        SetButtonCallback();
    }

    /// <summary>
    /// Keeps the product; subclasses fill the popup from it after this call.
    /// </summary>
    public virtual void SetUIInApp(InAppData data, bool IsSale = false)
    {
        m_InAppData = data;
        m_bSale = IsSale;

        SetSale();
        SetButtonCallback();
    }

    protected void SetSale()
    {
        if (SaleObj != null)
            SaleObj.SetActive(m_bSale);
    }

    /// <summary>
    /// The bonus of the goods, which is their third plus item; none hides the bonus.
    /// </summary>
    public virtual void SetPlusItem()
    {
        PlusItem plusItem = m_Goods != null ? m_Goods.GetPlusItem(2) : null;
        Sprite sprite = UIManager.GetPlusItemsSprite(plusItem);
        if (sprite == null)
        {
            BonusObj.SetActive(false);
            return;
        }

        BonusObj.SetActive(true);
        BonusMoneyType.sprite = sprite;
        BonusPrice.text = plusItem._nPlusCount.ToString();
    }

    public virtual void SetMileageBtn()
    {
        MileageObj.SetActive(false);
    }

    public virtual void SetButtonCallback()
    {
        Close.onClick.RemoveAllListeners();
        Close.onClick.AddListener(() => Pop(true));

        OkBtn.onClick.RemoveAllListeners();
        OkBtn.onClick.AddListener(OnClick);

        SetMileageBtn();
    }

    /// <summary>
    /// Buys the goods once the checks pass; an in-app product is bought by the subclass.
    /// </summary>
    public virtual void OnClick()
    {
        if (m_Goods == null)
            return;

        if (UIManager.Instance.ErrorCheck(m_Goods, true, 1) != eErrorType.eErrorType_NONE)
            return;

        Pop(true);

        // A package has its own request; other goods go by the kind of item they sell.
        if (m_Goods.m_bPackage)
            Singleton<CNetwork>.Instance.GAME_REQ_PACKAGE_BUY(m_Goods.m_iGoodsID);
        else
            GoodsBuyRequest.Send(m_Goods);
    }

    public void OnMileageHelp()
    {
        UIManager.Instance.CreateHelpPage(HelpStruct.HELP_BTN_INDEX.eHELP_BTN_INDEX_MILEAGE);
    }
}
