/*
 * Draws one item slot for the enchant UI: the item's icon, a count badge and, while the button is
 * clicked, a description box. An inventory item supplies the icon, count and description. Without
 * one, an item id supplies the icon and description, and the badge shows a red zero. Clicks go to
 * a parent of type UI_EnchantItemBlackPanel, and Draw reads mClicked each frame to decide whether
 * to show the description.
 */
using UnityEngine;
using gs;
using NetMessage;

public class UI_EnchantItemDescBtn : Gui2ImgBtn
{
    /// <summary>
    /// Null when the slot was built from a bare item id; the constructor and Draw branch on this to
    /// pick their data source.
    /// </summary>
    InvenUseItem mInvenUseItem;
    TexInfo mItemTex;
    TexInfo mDescBGTex;
    TexInfo mDescPosTex;

    /// <summary>
    /// Description key, set only in the item-id branch of the constructor; Draw localizes it when
    /// mInvenUseItem is null.
    /// </summary>
    string mDefaultStr;

    public UI_EnchantItemDescBtn(GuiControl parent, string imgName, string downImage, TextureMgr.AlignOPT alignOpt, 
        float marginx, float marginy, InvenUseItem kInvenItem, int itemId = 0)
        : base(parent, imgName, downImage, alignOpt, marginx, marginy, ConstEHeader.EHTYPE.eHT_ANIM_MODEL, 1.0f)
    {

        mDescBGTex = TaiManager.Instance.GetInfo("ios_img_enchant_item_infobg");
        mDescPosTex = TaiManager.Instance.GetInfo("ios_img_enchant_item_select");

        mInvenUseItem = kInvenItem;

        if (mInvenUseItem != null)
        {
            mItemTex = TaiManager.Instance.GetInfo(gsString.GetItemTextureName(mInvenUseItem.m_iItemID));
        }
        else
        {
            // Reached only when the inventory item is null; the itemId argument, with its default,
            // is used as given for both the texture and the item lookup.
            int ItemId = itemId;
            mItemTex = TaiManager.Instance.GetInfo(gsString.GetItemTextureName(ItemId));
            ItemBase itemBase = Singleton<ItemManager>.Instance.GetItem(ItemId);
            mDefaultStr = itemBase.m_strDesc;
        }
    }
    public override void Draw(Material mat)
    {
        base.Draw(mat);
        
        float scale = TextureMgr.Instance.SCALE;
        // The icon is centered on the button's rect at 80% scale and is drawn after base.Draw, so
        // it sits over the button image.
        TextureMgr.Instance.DrawInfo(mItemTex, new Vector2(mRect.x + mRect.width / 2, mRect.y + mRect.height / 2), new Vector2(0.8f, 0.8f), 
            Color.white, TextureMgr.AlignOPT.CENTER_MID);

        if (mInvenUseItem != null)
        {
            // The badge is right/bottom aligned 3 scaled units in from the bottom-right corner,
            // and the count is read live from the inventory entry on every Draw.
            TextureMgr.Instance.DrawFont("font20OutLine", mRect.x + mRect.width - 3 * scale, mRect.y + mRect.height - 3 * scale,
                 "x" + mInvenUseItem.m_Inven.itemCount.ToString(), new Color(0, 1, 1), TextureMgr.AlignOPT.RIGHT_BOT, 2, 1f, true, -1, true, false, eLANGUAGE_CODE.ZHS);
            if (mClicked)
            {
                DrawItemDesc(Singleton<LocalizedMgr>.Instance.GetLocalText(mInvenUseItem.m_ItemBase.m_strDesc));
            }
        }
        else
        {
            // Without an inventory entry, the badge shows the literal text x0 in red instead of a
            // count.
            TextureMgr.Instance.DrawFont("font20OutLine", mRect.x + mRect.width - 3 * scale, mRect.y + mRect.height - 3 * scale,
                 "x" + 0, new Color(1, 0, 0), TextureMgr.AlignOPT.RIGHT_BOT, 2, 1f, true, -1, true, false, eLANGUAGE_CODE.ZHS);
            if (mClicked)
            {
                DrawItemDesc(Singleton<LocalizedMgr>.Instance.GetLocalText(mDefaultStr));
            }
        }
    }
    /// <summary>
    /// The pointer marker sits above this button, but the box and text use the parent's rect (mParentControl),
    /// 205 units below its top, so every button's description lands in one shared spot.
    /// </summary>
    private void DrawItemDesc(string sDesc)
    {
        float scale = TextureMgr.Instance.SCALE;
        TextureMgr.Instance.DrawInfo(mDescPosTex, mRect.x + mRect.width / 2, mRect.y, TextureMgr.AlignOPT.CENTER_BOT);
        TextureMgr.Instance.DrawInfo(mDescBGTex, mParentControl.ControlRt.x + mParentControl.ControlRt.width / 2, mParentControl.ControlRt.y + 205 * TextureMgr.Instance.SCALE,
             TextureMgr.AlignOPT.CENTER_MID);
        TextureMgr.Instance.DrawFont("font20", mParentControl.ControlRt.x + mParentControl.ControlRt.width / 2, mParentControl.ControlRt.y + 205 * TextureMgr.Instance.SCALE, 
            sDesc, Color.white, TextureMgr.AlignOPT.CENTER_MID, 0, 1, true, -1, true, false, eLANGUAGE_CODE.ZHS);
    }

    public override void ClickAction ()
    {
        UI_EnchantItemBlackPanel Parent = mParentControl as UI_EnchantItemBlackPanel;
        // Clicks do nothing unless the parent is a UI_EnchantItemBlackPanel; mClicked is not
        // assigned here, so the select/clear toggle depends on those two parent calls.
        if (Parent != null)
        {
            if (!mClicked)
            {
                Parent.ClickItemBtn(this);
            }
            else
            {
                Parent.ClearClickItemBtn();
            }
        }
    }
}
