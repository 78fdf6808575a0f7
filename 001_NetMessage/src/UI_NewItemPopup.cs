using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The notice of the shop's new goods (GoodsBase.m_bNewItem) the player does not own yet. The open
/// notice is kept in Instance; a purchase answer asks it to rebuild its list (ReadyRefreshScroll),
/// which it does on its next update.
/// </summary>
public class UI_NewItemPopup : GuiControl
{
    public static UI_NewItemPopup Instance;

    private bool m_bRefresh = true;
    private List<GoodsBase> m_NewGoods = new List<GoodsBase>();

    public UI_NewItemPopup(GuiControl parent, TextureMgr.AlignOPT alignOpt, float marginx, float marginy)
    {
        Init(parent, TextureMgr.AdjRect(parent.ControlRt, alignOpt, marginx, marginy, 300f, 400f));
        Instance = this;
    }

    public List<GoodsBase> NewGoods
    {
        get { return m_NewGoods; }
    }

    public void ReadyRefreshScroll()
    {
        m_bRefresh = true;
    }

    public override void Update(int timeElapsed)
    {
        base.Update(timeElapsed);
        if (!m_bRefresh)
        {
            return;
        }
        m_bRefresh = false;
        m_NewGoods.Clear();
        foreach (GoodsBase goods in Singleton<GoodsManager>.Instance.GetAllGoods())
        {
            if (goods.m_bNewItem && goods.m_bSell && !Singleton<InvenManager>.Instance.IsHaveItem(goods.m_iItemID))
            {
                m_NewGoods.Add(goods);
            }
        }
    }

    public override void Draw(Material mat)
    {
        float y = mRect.y;
        for (int i = 0; i < m_NewGoods.Count; i++)
        {
            if (m_NewGoods[i].m_Item != null)
            {
                TextureMgr.Instance.DrawFont("font20", mRect.x, y, Singleton<LocalizedMgr>.Instance.GetLocalText(m_NewGoods[i].m_Item.m_strName), Color.white, TextureMgr.AlignOPT.LEFT_TOP);
                y += 30f * SCALE;
            }
        }
        base.Draw(mat);
    }

    public override void onDestroy()
    {
        if (Instance == this)
        {
            Instance = null;
        }
        base.onDestroy();
    }
}
