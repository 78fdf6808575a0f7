using UnityEngine;

/// <summary>
/// The in-app bonus event's box on the in-app page: the goods the bonus products add
/// (InappBonusMgr's bonus items) and the purchases left. InAppManager keeps it as
/// InappBonusBGControl.
/// </summary>
public class UI_InappBonusItem : GuiControl
{
    public UI_InappBonusItem(GuiControl parent, TextureMgr.AlignOPT alignOpt, float marginx, float marginy)
    {
        Init(parent, TextureMgr.AdjRect(parent.ControlRt, alignOpt, marginx, marginy, 200f, 400f));
    }

    public override void Draw(Material mat)
    {
        BonusItemData data = Singleton<InappBonusMgr>.Instance.GetBonusItemData();
        if (data != null)
        {
            float y = mRect.y;
            foreach (BonusItemInfo info in data.bonusItemList)
            {
                GoodsBase goods = Singleton<GoodsManager>.Instance.GetGoods(info.ItemShopID);
                if (goods != null && goods.m_Item != null)
                {
                    TextureMgr.Instance.DrawFont("font20", mRect.x, y, Singleton<LocalizedMgr>.Instance.GetLocalText(goods.m_Item.m_strName), Color.white, TextureMgr.AlignOPT.LEFT_TOP);
                    y += 30f * SCALE;
                }
            }
            if (data.mLimitedPurchaseCnt > 0)
            {
                TextureMgr.Instance.DrawFont("font20", mRect.x, y, string.Format("{0}/{1}", data.mPurchaseCount, data.mLimitedPurchaseCnt), Color.yellow, TextureMgr.AlignOPT.LEFT_TOP);
            }
        }
        base.Draw(mat);
    }

    public override void onDestroy()
    {
        base.onDestroy();
    }
}
