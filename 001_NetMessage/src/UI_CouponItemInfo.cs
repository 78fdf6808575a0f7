/*
 * Shows a detail balloon for one coupon reward item over the whole screen, and any tap dismisses
 * it. Draw lays the balloon out from its top-left corner in design units multiplied by
 * TextureMgr.SCALE. The item image, name with count and coupon cost go in the upper part, and
 * type-specific rows go below. Entries without a linked item definition show only their own name,
 * image and description and stop there. Linked items pick their rows by item type, compare against
 * the player's equipped club, golf bag or cover from the inventory manager, and end with the grade
 * badge.
 */
using UnityEngine;
using NetMessage;

public class UI_CouponItemInfo : GuiControl {
    protected CouponItem mItem;
    /// <summary>
    /// Balloon texture fetched once per instance; its width and height set the balloon rectangle in
    /// Draw.
    /// </summary>
    private TexInfo m_BG = TaiManager.Instance.GetInfo("img_coupon_info_balloon");

    public UI_CouponItemInfo(GuiControl parent, CouponItem items) {
        // The control takes a full-screen rect and is attached to the GUI canvas rather than to
        // the given parent, so it covers the whole screen.
        OriginalInfo info = TextureMgr.AdjRect(new Rect(0, 0, Screen.width, Screen.height));
        Init(GuiManager.Instance.Canvas, info);
        mItem = items;
    }

    public override void Draw(Material mat) {
        base.Draw(mat);
        string strAbt;
        float scale = TextureMgr.Instance.SCALE;

        // Centred on screen, then lifted 41 scaled units; e.g. at scale 1 on a 1000-pixel-high
        // screen with a 400-high balloon, y = 300 - 41 = 259.
        Rect rect_BG = new Rect((Screen.width - m_BG.Width * scale) / 2, (Screen.height - m_BG.Height * scale) / 2 - 41 * scale, m_BG.Width * scale, m_BG.Height * scale);

        // Labels start 35 units in from the balloon's left; right-aligned values end 552 units in.
        float posX1 = rect_BG.x + 35 * scale;
        float posX2 = rect_BG.x + 552 * scale;
        TextureMgr.AlignOPT align1 = TextureMgr.AlignOPT.LEFT_MID;
        TextureMgr.AlignOPT align2 = TextureMgr.AlignOPT.RIGHT_MID;
        string fontName2 = "font20";
        Color fontColor1 = Color.white;
        Color fontColor2 = gs.gsColor.Orange;
        Color bgColor = new Color(0, 0, 0, 0.4f);
        // Each type-specific row is dis (28 units) below the previous one, starting 124 units
        // below the balloon top; labels sit textMg (14 units) into the row with middle alignment.
        float dis = 28 * scale;
        float rectY = rect_BG.y + 124 * scale;
        float rectX = rect_BG.x + 378 * scale;
        float yInv = 0 * scale;
        float ySet = 0 * scale;
        float yBuy = 28 * scale;
        float textMg = 14 * scale;
        float px1Center = rect_BG.x + rect_BG.width / 2;
        float textY1 = rect_BG.y + 59 * scale;

        TextureMgr.Instance.DrawInfo(m_BG, rect_BG.x, rect_BG.y, new Vector2(1f, 1f), Color.white, TextureMgr.AlignOPT.LEFT_TOP);
        // Image and the text beside it are anchored on this x, 133 units in from the balloon's
        // left, replacing the centre computed above.
        px1Center = rect_BG.x + 133 * scale;

        // Without a linked item definition, name, image and description come from the coupon entry
        // itself; the return below means every later use of s_Item runs only when it is set.
        if (mItem.s_Item == null) {
            // Drawn at 0.9 scale, bottom-centre aligned; e.g. a 100x100 image gets x = px1Center -
            // 55 units and its bottom at 116 units below the balloon top.
            TextureMgr.Instance.DrawInfo(mItem.s_ItemImg, px1Center - (mItem.s_ItemImg.Width / 2 + 5) * scale, rect_BG.y + (mItem.s_ItemImg.Height + 16) * scale, new Vector2(0.9f, 0.9f), Color.white, TextureMgr.AlignOPT.CENTER_BOT);

            string strCountAndName = null;

            // A count above 1 appends it, e.g. "name x 3"; a count of 1 or less shows the name
            // alone.
            if (mItem.s_ItemCnt > 1) {
                strCountAndName = string.Format("{0} x {1}", Singleton<LocalizedMgr>.Instance.GetLocalText(mItem.s_ItemName), mItem.s_ItemCnt);
            } else {
                strCountAndName = Singleton<LocalizedMgr>.Instance.GetLocalText(mItem.s_ItemName);
            }

            TextureMgr.Instance.DrawFont("font20", px1Center + 2 * scale, textY1, strCountAndName, Color.white, TextureMgr.AlignOPT.LEFT_TOP);

            TextureMgr.Instance.DrawFont("font20", px1Center + 2 * scale, textY1 + 23 * scale, string.Format("{0} {1}", Singleton<LocalizedMgr>.Instance.GetLocalText("COUPON_TEXT_1"), mItem.s_NeedCoupon), gs.gsColor.Orange, TextureMgr.AlignOPT.LEFT_TOP);

            TextureMgr.Instance.DrawFont(fontName2, posX1, rectY + textMg, Singleton<LocalizedMgr>.Instance.GetLocalText(mItem.s_strDecs), fontColor1, TextureMgr.AlignOPT.LEFT_TOP, 0, 1f);
            return;
        } else {
            // These two types draw an ability row at textY1 + 45 below the name, so name and cost
            // move up 20 units to make room.
            if (mItem.s_Item.m_eItemType == gs.ITEM_TYPE.EQUIP || mItem.s_Item.m_eItemType == gs.ITEM_TYPE.GOLFBAG) {
                textY1 += -20 * scale;
            }

            TextureMgr.Instance.DrawInfo(mItem.s_ItemImg, px1Center - (mItem.s_ItemImg.Width / 2 + 5) * scale, rect_BG.y + (mItem.s_ItemImg.Height + 16) * scale, new Vector2(0.9f, 0.9f), Color.white, TextureMgr.AlignOPT.CENTER_BOT);

            string strCountAndName = null;

            if (mItem.s_ItemCnt > 1) {
                strCountAndName = string.Format("{0} x {1}", Singleton<LocalizedMgr>.Instance.GetLocalText(mItem.s_Item.m_strName), mItem.s_ItemCnt);
            } else {
                strCountAndName = Singleton<LocalizedMgr>.Instance.GetLocalText(mItem.s_Item.m_strName);
            }

            TextureMgr.Instance.DrawFont("font20", px1Center + 2 * scale, textY1, strCountAndName, Color.white, TextureMgr.AlignOPT.LEFT_TOP);

            TextureMgr.Instance.DrawFont("font20", px1Center + 2 * scale, textY1 + 23 * scale, string.Format("{0} {1}", Singleton<LocalizedMgr>.Instance.GetLocalText("COUPON_TEXT_1"), mItem.s_NeedCoupon), gs.gsColor.Orange, TextureMgr.AlignOPT.LEFT_TOP);
        }

        // Each item has one type, so at most one of the club, fashion, golf bag or cover blocks
        // below draws rows.
        if (mItem.s_Item.m_eItemType == gs.ITEM_TYPE.EQUIP) {
            InvenClubItem invenItem = Singleton<InvenManager>.Instance.GetEquipClub();

            // All zero by default, so with nothing equipped the difference row equals the item's
            // own values.
            short[] equipAbt = new short[4];

            if (invenItem != null) {
                equipAbt = ((EQUIPITEM)invenItem.m_Inven).enchantInfo.abt;
            }
            // Per-stat difference between this item and the equipped club's enchant values; e.g.
            // item stat 12 against an equipped 5 gives 7.
            int[] abtWithOpt = new int[4] { mItem.s_Item.m_iABT_Value[0] - equipAbt[0],
                                            mItem.s_Item.m_iABT_Value[1] - equipAbt[1],
                                            mItem.s_Item.m_iABT_Value[2] - equipAbt[2],
                                            mItem.s_Item.m_iABT_Value[3] - equipAbt[3] };
            // The item's base abilities go under its name and cost.
            TextureMgr.Instance.DrawAbility(px1Center + 2 * scale, textY1 + 45 * scale, mItem.s_Item.m_iABT_Value, Color.black, -2f);

            TextureMgr.Instance.DrawFont(fontName2, posX1, rectY + textMg, Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_2591"), fontColor1, align1, 0, 1f);

            // First row: the item manager's maximum enchant ability, drawn 208 units left of the
            // right value edge.
            int[] abt = Singleton<ItemManager>.Instance.GetMaxEnchantAblilty(mItem.s_Item);
            TextureMgr.Instance.DrawAbility(posX2 - 208 * scale, rectY + 3 * scale, abt, Color.black, -2f);
            rectY += dis;

            TextureMgr.Instance.DrawFont(fontName2, posX1, rectY + textMg, Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_55"), fontColor1, align1, 0, 1f);
            // Second row: the differences computed above, drawn with DrawChangeAbility.
            TextureMgr.Instance.DrawChangeAbility(posX2 - 208 * scale, rectY + 3 * scale, abtWithOpt, Color.black, -2f);
            rectY += dis;

            TextureMgr.Instance.DrawFont(fontName2, posX1, rectY + textMg, Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_421"), fontColor1, align1, 0, 1f);

            // Third row: the localized format is always filled with 0.
            strAbt = string.Format(Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_47"), 0);
            TextureMgr.Instance.DrawFont(fontName2, posX2, rectY + textMg, strAbt, fontColor2, align2, 0, 1f);
            rectY += dis;

            rectY += dis;

        } else if (mItem.s_Item.m_eItemType == gs.ITEM_TYPE.CHARACTER || mItem.s_Item.m_eItemType == gs.ITEM_TYPE.WEAR) {
            // Set to true only when the whole lookup chain below reaches a fashion set; otherwise
            // the item description is drawn.
            bool bSet = false;

            // The chain runs from the first goods entry selling this item ID, to the goods named
            // by its first package entry, to that goods' item as ItemFashion, to its set. A null
            // or empty step leaves bSet false.
            var goodsByItemID = Singleton<GoodsManager>.Instance.GetGoodsByItemID(mItem.s_Item.m_iID);

            if (goodsByItemID != null && goodsByItemID.Count > 0) {
                GoodsBase goodsBase = goodsByItemID[0];
                if (goodsBase != null) {
                    GoodsBase goodsBase2 = Singleton<GoodsManager>.Instance.GetGoods(goodsBase.m_iPackage[0]);

                    if (goodsBase2 != null && goodsBase2.m_Item != null) {
                        ItemFashion itemFashion = goodsBase2.m_Item as ItemFashion;

                        if (itemFashion != null) {
                            FashionSet set = Singleton<FashionSetManager>.Instance.GetSet(itemFashion.m_iSetID);

                            if (set != null) {
                                bSet = true;

                                // The set-bonus label followed by its points, e.g. a set worth 5
                                // reads as the label then "+5".
                                string setDescription = Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_43") + string.Format("+{0}", set.m_iAbtPoint);

                                TextureMgr.Instance.DrawFont("font30", posX1, rectY - 5f * scale, setDescription, gs.gsColor.SkyBlue, TextureMgr.AlignOPT.LEFT_TOP, 0, 1f, true);

                                // The next line goes one row lower, 30 units into it, below the
                                // large set-bonus text.
                                rectY += dis;
                                TextureMgr.Instance.DrawFont(fontName2, posX1, rectY + 30 * scale, Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_417"), fontColor1, TextureMgr.AlignOPT.LEFT_TOP, 0, 1f);
                            }
                        }
                    }
                }
            }

            if (!bSet) {
                TextureMgr.Instance.DrawFont(fontName2, posX1, rectY + textMg, Singleton<LocalizedMgr>.Instance.GetLocalText(mItem.s_Item.m_strDesc), fontColor1, TextureMgr.AlignOPT.LEFT_TOP, 0, 1f);
            }
        }

        // Same three rows as the club block, compared against the equipped golf bag.
        if (mItem.s_Item.m_eItemType == gs.ITEM_TYPE.GOLFBAG) {
            InvenGolfBagItem invenItem = Singleton<InvenManager>.Instance.GetEquipGolfBag();

            short[] equipAbt = new short[4];

            if (invenItem != null) {
                equipAbt = ((EQUIPITEM)invenItem.m_Inven).enchantInfo.abt;
            }
            int[] abtWithOpt = new int[4] { mItem.s_Item.m_iABT_Value[0] - equipAbt[0],
                                            mItem.s_Item.m_iABT_Value[1] - equipAbt[1],
                                            mItem.s_Item.m_iABT_Value[2] - equipAbt[2],
                                            mItem.s_Item.m_iABT_Value[3] - equipAbt[3] };
            TextureMgr.Instance.DrawAbility(px1Center + 2 * scale, textY1 + 45 * scale, mItem.s_Item.m_iABT_Value, Color.black, -2f);

            TextureMgr.Instance.DrawFont(fontName2, posX1, rectY + textMg, Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_2591"), fontColor1, align1, 0, 1f);

            int[] abt = Singleton<ItemManager>.Instance.GetMaxEnchantAblilty(mItem.s_Item);
            TextureMgr.Instance.DrawAbility(posX2 - 208 * scale, rectY + 3 * scale, abt, Color.black, -2f);
            rectY += dis;

            TextureMgr.Instance.DrawFont(fontName2, posX1, rectY + textMg, Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_55"), fontColor1, align1, 0, 1f);
            TextureMgr.Instance.DrawChangeAbility(posX2 - 208 * scale, rectY + 3 * scale, abtWithOpt, Color.black, -2f);
            rectY += dis;

            TextureMgr.Instance.DrawFont(fontName2, posX1, rectY + textMg, Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_421"), fontColor1, align1, 0, 1f);

            strAbt = string.Format(Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_47"), 0);
            TextureMgr.Instance.DrawFont(fontName2, posX2, rectY + textMg, strAbt, fontColor2, align2, 0, 1f);
            rectY += dis;

            rectY += dis;

        }
        // Same three rows again, compared against the equipped cover.
        if (mItem.s_Item.m_eItemType == gs.ITEM_TYPE.COVER) {
            InvenCoverItem invenItem = Singleton<InvenManager>.Instance.GetEquipCover();

            short[] equipAbt = new short[4];

            if (invenItem != null) {
                equipAbt = ((EQUIPITEM)invenItem.m_Inven).enchantInfo.abt;
            }
            int[] abtWithOpt = new int[4] { mItem.s_Item.m_iABT_Value[0] - equipAbt[0],
                                            mItem.s_Item.m_iABT_Value[1] - equipAbt[1],
                                            mItem.s_Item.m_iABT_Value[2] - equipAbt[2],
                                            mItem.s_Item.m_iABT_Value[3] - equipAbt[3] };
            TextureMgr.Instance.DrawAbility(px1Center + 2 * scale, textY1 + 45 * scale, mItem.s_Item.m_iABT_Value, Color.black, -2f);

            TextureMgr.Instance.DrawFont(fontName2, posX1, rectY + textMg, Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_2591"), fontColor1, align1, 0, 1f);

            int[] abt = Singleton<ItemManager>.Instance.GetMaxEnchantAblilty(mItem.s_Item);
            TextureMgr.Instance.DrawAbility(posX2 - 208 * scale, rectY + 3 * scale, abt, Color.black, -2f);
            rectY += dis;

            TextureMgr.Instance.DrawFont(fontName2, posX1, rectY + textMg, Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_55"), fontColor1, align1, 0, 1f);
            TextureMgr.Instance.DrawChangeAbility(posX2 - 208 * scale, rectY + 3 * scale, abtWithOpt, Color.black, -2f);
            rectY += dis;

            TextureMgr.Instance.DrawFont(fontName2, posX1, rectY + textMg, Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_421"), fontColor1, align1, 0, 1f);

            strAbt = string.Format(Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_47"), 0);
            TextureMgr.Instance.DrawFont(fontName2, posX2, rectY + textMg, strAbt, fontColor2, align2, 0, 1f);
            rectY += dis;

            rectY += dis;

        }

        // Grade badge 332 units right of the image anchor near the balloon top; only linked items
        // reach this line.
        TextureMgr.Instance.DrawItemGrade(px1Center + 332 * scale, rect_BG.y + 23 * scale, mItem.s_Item.m_eItemGrade);
    }

    /// <summary>
    /// Any tap closes the balloon before the base handler runs.
    /// </summary>
    public override bool onTap_1(Vector2 position) {
        Destroy(false);
        return base.onTap_1(position);
    }
}
