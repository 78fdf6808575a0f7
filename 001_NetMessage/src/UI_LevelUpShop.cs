using UnityEngine;

/// <summary>
/// The level-up shop's offer for the new level: its picture and text, the price before and after
/// the sale, up to three goods (a tap shows a goods' details), the buy button (the offer's in-app
/// product, through the purchase path) and the close button. LevelUpShopManager keeps the open
/// offer (mLevelUpShop); closing it closes its screen too.
/// </summary>
public class UI_LevelUpShop : GuiControl
{
    private LevelUpShopData m_Data;
    private TexInfo m_BG;
    private TexInfo m_Image;

    public UI_LevelUpShop(GuiControl parent, LevelUpShopData data)
    {
        m_Data = data;
        m_BG = TaiManager.Instance.GetInfo("ios_img_popup_02");
        // The offer holds its goods 180 apart, the prices over the OK at its bottom and the close at its top right: a
        // smaller background (a blank placeholder) does not shrink it, or the close falls on the OK.
        float width = Mathf.Max(m_BG != null ? m_BG.Width : 0f, 700f);
        float height = Mathf.Max(m_BG != null ? m_BG.Height : 0f, 500f);
        Init(parent, TextureMgr.AdjRect(parent.ControlRt, TextureMgr.AlignOPT.CENTER_MID, 0f, 0f, width, height));
        if (data.IsImage())
        {
            m_Image = TaiManager.Instance.GetInfo(data.mImage);
        }

        GoodsManager goodsMgr = Singleton<GoodsManager>.Instance;
        GoodsBase goods1 = data.mShopId_1 > 0 ? goodsMgr.GetGoods(data.mShopId_1) : null;
        GoodsBase goods2 = data.mShopId_2 > 0 ? goodsMgr.GetGoods(data.mShopId_2) : null;
        GoodsBase goods3 = data.mShopId_3 > 0 ? goodsMgr.GetGoods(data.mShopId_3) : null;
        GoodsBase[] goods = { goods1, goods2, goods3 };
        for (int i = 0; i < goods.Length; i++)
        {
            if (goods[i] != null)
            {
                new UI_LevelUpShopItemBtn(this, TextureMgr.AlignOPT.CENTER_MID, (i - 1) * 180f, 0f, goods[i]);
            }
        }
        new UI_LevelUpShopOkBtn(this, TextureMgr.AlignOPT.CENTER_BOT, 0f, 30f, data, goods1, goods2, goods3);
        new UI_LevelUpShopCloseBtn(this, TextureMgr.AlignOPT.RIGHT_TOP, -10f, -10f);
        Singleton<LevelUpShopManager>.Instance.mLevelUpShop = this;
    }

    public override void Draw(Material mat)
    {
        if (m_BG != null)
        {
            TextureMgr.Instance.DrawInfo(m_BG, mRect.x, mRect.y, TextureMgr.AlignOPT.LEFT_TOP);
        }
        if (m_Image != null)
        {
            TextureMgr.Instance.DrawInfo(m_Image, mRect.center.x, mRect.y + 20f * SCALE, TextureMgr.AlignOPT.CENTER_TOP);
        }
        LocalizedMgr loc = Singleton<LocalizedMgr>.Instance;
        TextureMgr.Instance.DrawFont("font20", mRect.center.x, mRect.y + 30f * SCALE, loc.GetLocalText(m_Data.mText), Color.white, TextureMgr.AlignOPT.CENTER_TOP);
        TextureMgr.Instance.DrawFont("font20", mRect.x + 40f * SCALE, mRect.yMax - 90f * SCALE, m_Data.mPrice, Color.gray, TextureMgr.AlignOPT.LEFT_MID);
        TextureMgr.Instance.DrawFont("font30", mRect.xMax - 40f * SCALE, mRect.yMax - 90f * SCALE, m_Data.mSalePrice + " (" + m_Data.mSaleRate + ")", Color.yellow, TextureMgr.AlignOPT.RIGHT_MID);
        base.Draw(mat);
    }

    public override void onDestroy()
    {
        if (Singleton<LevelUpShopManager>.Instance.mLevelUpShop == this)
        {
            Singleton<LevelUpShopManager>.Instance.mLevelUpShop = null;
        }
        base.onDestroy();
    }
}
