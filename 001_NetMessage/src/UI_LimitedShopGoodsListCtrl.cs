using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The limited packages' list (horizontal): one row per limited package on sale now with what is
/// left of it for the player and for everyone (the stock answer's counts). A row's tap asks for its
/// stock (GAME_REQ_PACKAGE_LIMIT_STOCK); the answer buys it when some is left.
/// </summary>
public class UI_LimitedShopGoodsListCtrl : GuiListCtrlX
{
    public UI_LimitedShopGoodsListCtrl(GuiControl parent, TextureMgr.AlignOPT alignOpt, float marginx, float marginy, float sizex, float sizey)
        : base(parent, alignOpt, marginx, marginy, sizex, sizey, GuiControl.SCALE * 100.0f)
    {
        System.DateTime now = Singleton<TimeManager>.Instance.GetCurrentTime();
        foreach (PackageExpansionData data in Singleton<PackageExpansionManager>.Instance.GetListLimitedPackageExpansion())
        {
            if (now < data.mStartTime || now > data.mEndTime)
            {
                continue;
            }
            AddChild(new UI_LimitedShopGoodsRow(this, data));
        }
    }

    /// <summary>One limited package: its name, its stock and its price; a tap checks the stock.</summary>
    private class UI_LimitedShopGoodsRow : Gui2ImgBtn
    {
        private PackageExpansionData m_Data;
        private string m_strName = string.Empty;
        private string m_strPrice = string.Empty;

        public UI_LimitedShopGoodsRow(GuiControl parent, PackageExpansionData data)
            : base(parent, "ios_img_popup_itembg", "ios_img_popup_itembg", TextureMgr.AlignOPT.CENTER_MID, 0f, 0f)
        {
            m_Data = data;
            m_strName = Singleton<LocalizedMgr>.Instance.GetLocalText(data.m_strNameKey);
            if (Singleton<PackageExpansionManager>.Instance.IsInApp(data.m_nShopID))
            {
                InAppData inapp = Singleton<InAppManager>.Instance.GetInAppData(data.m_nShopID);
                if (inapp != null)
                {
                    Singleton<InAppManager>.Instance.GetPrice(inapp, out m_strPrice);
                }
            }
            else
            {
                GoodsBase goods = Singleton<GoodsManager>.Instance.GetGoods(data.m_nShopID);
                if (goods != null)
                {
                    m_strPrice = string.Format("{0:n0}", Singleton<GoodsManager>.Instance.GetPrice(goods));
                }
            }
        }

        public override void Draw(Material mat)
        {
            base.Draw(mat);
            TextureMgr.Instance.DrawFont("font20", mRect.center.x, mRect.y + 20f * SCALE, m_strName, Color.white, TextureMgr.AlignOPT.CENTER_TOP);
            LimitPackgeRemainData remain = Singleton<PackageExpansionManager>.Instance.GetListLimitPackgeInfo(m_Data.m_nShopID);
            if (remain != null)
            {
                TextureMgr.Instance.DrawFont("font20", mRect.center.x, mRect.center.y, string.Format("{0}/{1}", remain.m_nPlayerPackageRemainCount, m_Data.m_nPlayerPackageMaxRemainCount),
                    Color.yellow, TextureMgr.AlignOPT.CENTER_MID);
            }
            TextureMgr.Instance.DrawFont("font30", mRect.center.x, mRect.yMax - 20f * SCALE, m_strPrice, Color.white, TextureMgr.AlignOPT.CENTER_BOT);
        }

        public override void ClickAction()
        {
            base.ClickAction();
            Singleton<CNetwork>.Instance.GAME_REQ_PACKAGE_LIMIT_STOCK(m_Data.m_nShopID);
        }
    }
}
