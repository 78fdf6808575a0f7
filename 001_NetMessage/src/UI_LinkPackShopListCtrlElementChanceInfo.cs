/*
 * An info button built either for goods or for an in-app product; each constructor sets only its
 * own field. A click opens UI_BuyUsePakageMsgBox for whichever one is set, passing true and the
 * lucky-pack flag. LinkLevel only exposes the level; the click does not use it.
 */
using UnityEngine;

/// <summary>
/// The info button of a link package row: it shows the package's contents (goods) or the in-app
/// product's contents, without buying.
/// </summary>
public class UI_LinkPackShopListCtrlElementChanceInfo : Gui2ImgBtn
{
    private GoodsBase m_Goods;
    private InAppData m_InAppData;
    private int m_nLinkLevel;
    private bool m_bLuckyPack;

    public UI_LinkPackShopListCtrlElementChanceInfo(GuiControl parent, string imgName, string downImage, GoodsBase goods, TextureMgr.AlignOPT alignOpt,
        float marginx, float marginy, int linkLevel, bool isLuckyPack, float scale)
        : base(parent, imgName, downImage, alignOpt, marginx, marginy, ConstEHeader.EHTYPE.GUI_EVENT_NONE, scale)
    {
        m_Goods = goods;
        m_nLinkLevel = linkLevel;
        m_bLuckyPack = isLuckyPack;
    }

    public UI_LinkPackShopListCtrlElementChanceInfo(GuiControl parent, string imgName, string downImage, InAppData inAppData, TextureMgr.AlignOPT alignOpt,
        float marginx, float marginy, int linkLevel, bool isLuckyPack, float scale)
        : base(parent, imgName, downImage, alignOpt, marginx, marginy, ConstEHeader.EHTYPE.GUI_EVENT_NONE, scale)
    {
        m_InAppData = inAppData;
        m_nLinkLevel = linkLevel;
        m_bLuckyPack = isLuckyPack;
    }

    public int LinkLevel
    {
        get { return m_nLinkLevel; }
    }

    public override void ClickAction()
    {
        base.ClickAction();
        // Goods are checked first. If neither goods nor in-app data is set, a click opens nothing
        // beyond the base action.
        if (m_Goods != null)
        {
            new UI_BuyUsePakageMsgBox(m_Goods, true, m_bLuckyPack);
        }
        else if (m_InAppData != null)
        {
            new UI_BuyUsePakageMsgBox(m_InAppData, true, m_bLuckyPack);
        }
    }
}
