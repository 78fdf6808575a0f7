using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The in-app shop's goods list: one UI_InAppItemBtn per product of the current category
/// (InAppManager.GetCategoryItemList), rebuilt by CreateInAppGoods when the category or the
/// products change.
/// </summary>
public class UI_InAppPageBtnSet : GuiScrollY_EX1
{
    public UI_InAppPageBtnSet(GuiControl parent, TextureMgr.AlignOPT alignOpt, float marginx, float marginy, float sizex, float sizey, float pageSize)
        : base(parent, alignOpt, marginx, marginy, sizex, sizey, pageSize)
    {
        // The products come with the answer (as the gift page's list asks, UI_InAppGiftPageBtnSet), which refreshes
        // the page.
        Singleton<CNetwork>.Instance.GAME_REQ_INAPP_DB_INFO(null);
    }

    public override void Refresh()
    {
        base.Refresh();
        CreateInAppGoods();
    }

    public void CreateInAppGoods()
    {
        DelChild();
        List<InAppData> list = Singleton<InAppManager>.Instance.GetCategoryItemList(Singleton<InAppManager>.Instance.CurCategory);
        if (list != null)
        {
            for (int i = 0; i < list.Count; i++)
            {
                new UI_InAppItemBtn(this, list[i], TextureMgr.AlignOPT.LEFT_TOP, 0f, 0f);
            }
        }
        SetPos(0f);
    }
}
