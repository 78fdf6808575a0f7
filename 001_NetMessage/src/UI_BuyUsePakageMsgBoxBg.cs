/*
 * Builds the package box from either a goods item or an in-app product. Each constructor fills the
 * title and one text line per content, and adds the buy button unless showOnly is set. Draw paints
 * the background, the title and the lines, and shows "?" for every line of a lucky pack. A "Buy"
 * event sends the goods' buy request, or starts the in-app purchase when there is no goods. Either
 * way the parent box is then destroyed.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The package box's contents: the package's title and the goods it holds (the goods' PACKAGE1-10,
/// or the in-app product's plus items), with the buy button unless the box only shows them. The
/// goods are bought through their buy request, the in-app product through the in-app purchase.
/// </summary>
public class UI_BuyUsePakageMsgBoxBg : GuiControl
{
    /// <summary>
    /// Each constructor sets only one of these two fields. RunEvent checks m_Goods first.
    /// </summary>
    private GoodsBase m_Goods;
    private InAppData m_InAppData;
    private bool m_bLuckyPack;
    private TexInfo m_BG;
    private string m_strTitle = string.Empty;
    private List<string> m_Contents = new List<string>();

    public UI_BuyUsePakageMsgBoxBg(GuiControl parent, GoodsBase goods, bool showOnly, bool luckyPack)
    {
        InitBG(parent, luckyPack);
        m_Goods = goods;
        if (goods != null)
        {
            if (goods.m_Item != null)
            {
                m_strTitle = Singleton<LocalizedMgr>.Instance.GetLocalText(goods.m_Item.m_strName);
            }
            // A zero in m_iPackage is an empty slot. Goods that are not found, or that have no
            // item, are also left out. Each line reads as the localized name plus " x" and
            // m_iBuyValue.
            for (int i = 0; i < goods.m_iPackage.Length; i++)
            {
                if (goods.m_iPackage[i] == 0)
                {
                    continue;
                }
                GoodsBase content = Singleton<GoodsManager>.Instance.GetGoods(goods.m_iPackage[i]);
                if (content != null && content.m_Item != null)
                {
                    m_Contents.Add(Singleton<LocalizedMgr>.Instance.GetLocalText(content.m_Item.m_strName) + " x" + content.m_iBuyValue);
                }
            }
        }
        if (!showOnly)
        {
            // "Buy" is the event argument that RunEvent matches. The localized text is only the
            // button label.
            new Gui2ImgBtn2(this, "ios_btn_popup_01_normal", "ios_btn_popup_01_click", TextureMgr.AlignOPT.CENTER_BOT, 0f, 40f,
                "Buy", Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_57"));
        }
    }

    public UI_BuyUsePakageMsgBoxBg(GuiControl parent, InAppData inAppData, bool showOnly, bool luckyPack)
    {
        InitBG(parent, luckyPack);
        m_InAppData = inAppData;
        if (inAppData != null)
        {
            m_strTitle = Singleton<LocalizedMgr>.Instance.GetLocalText(inAppData._sName);
            // Plus item slots run from 1 to 5. A slot is skipped when its type is NONE or its
            // count is zero or less. The line shows the enum name, not a localized text.
            for (int i = 1; i <= 5; i++)
            {
                PlusItem plus = inAppData.GetPlusItem(i);
                if (plus._plusType == NetMessage.ePLUS_TYPE.NONE || plus._nPlusCount <= 0)
                {
                    continue;
                }
                m_Contents.Add(plus._plusType + " x" + plus._nPlusCount);
            }
        }
        if (!showOnly)
        {
            string price;
            // The button label is the store price that InAppManager returns for this product.
            Singleton<InAppManager>.Instance.GetPrice(inAppData, out price);
            new Gui2ImgBtn2(this, "ios_btn_popup_01_normal", "ios_btn_popup_01_click", TextureMgr.AlignOPT.CENTER_BOT, 0f, 40f, "Buy", price);
        }
    }

    private void InitBG(GuiControl parent, bool luckyPack)
    {
        m_bLuckyPack = luckyPack;
        m_BG = TaiManager.Instance.GetInfo("ios_img_popup_02");
        // When the background texture is missing, the box falls back to 640 by 480, centred on the
        // parent.
        Init(parent, TextureMgr.AdjRect(parent.ControlRt, TextureMgr.AlignOPT.CENTER_MID, 0f, 0f,
            m_BG != null ? m_BG.Width : 640f, m_BG != null ? m_BG.Height : 480f));
    }

    public List<string> Contents
    {
        get { return m_Contents; }
    }

    public override void Draw(Material mat)
    {
        if (m_BG != null)
        {
            TextureMgr.Instance.DrawInfo(m_BG, mRect.x, mRect.y, TextureMgr.AlignOPT.LEFT_TOP);
        }
        TextureMgr.Instance.DrawFont("font30", mRect.center.x, mRect.y + 40f * SCALE, m_strTitle, Color.white, TextureMgr.AlignOPT.CENTER_MID);
        float y = mRect.y + 90f * SCALE;
        for (int i = 0; i < m_Contents.Count; i++)
        {
            // Rows start 90 below the top and are 32 apart, both scaled, so the third row sits at
            // y + 154 * SCALE. A lucky pack keeps one "?" per content, so its count still shows.
            TextureMgr.Instance.DrawFont("font20", mRect.center.x, y, m_bLuckyPack ? "?" : m_Contents[i], Color.white, TextureMgr.AlignOPT.CENTER_MID);
            y += 32f * SCALE;
        }
        base.Draw(mat);
    }

    protected override void RunEvent(GuiControl sender, string args)
    {
        if (args == "Buy")
        {
            if (m_Goods != null)
            {
                // A goods purchase is sent only when ErrorCheck reports no error.
                if (UIManager.Instance.ErrorCheck(m_Goods, true) == eErrorType.eErrorType_NONE)
                {
                    GoodsBuyRequest.Send(m_Goods);
                }
            }
            else if (m_InAppData != null)
            {
                Singleton<InAppManager>.Instance.BuyItem(m_InAppData._nShopId, false);
            }
            // The box closes after "Buy" even when ErrorCheck stopped the purchase.
            if (mParentControl != null)
            {
                mParentControl.Destroy(false);
            }
            return;
        }
        base.RunEvent(sender, args);
    }
}
