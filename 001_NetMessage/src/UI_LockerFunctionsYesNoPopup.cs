/*
 * Yes/no popups for the locker functions, built on the OK/cancel message box. The base popup loads
 * shared textures and the localized title. The selling-at-once popup repositions its two buttons
 * and draws its own background and message. It then draws each checked item with its slot, icon
 * and grade, and finally the total from GetResultPrice. Checked entries come from the manager's
 * list and are looked up in the inventory by item type and inventory index; only club, golf bag
 * and cover types are resolved.
 */
using UnityEngine;
using System.Collections.Generic;
using gs;

/// <summary>
/// Loads textures and the title for its subclasses but adds no drawing of its own.
/// </summary>
public class UI_LockerFunctionsYesNoPopup : UI_MessageBoxOKCancel
{
    public TexInfo mBGTex;

    public TexInfo mBGImg;
    public TexInfo mCheckImg;

    //아이콘
    public Dictionary<int, TexInfo> mGradeIcons = new Dictionary<int, TexInfo>();

    public TexInfo mNormal, mClicked;
    public TexInfo mItemTex;

    public TexInfo mTexRewardGpMark;

    public string mTitle;

    public UI_LockerFunctionsYesNoPopup(string aStr, ConstEHeader.EHTYPE aConstEHeader) : base(aStr, aConstEHeader, ConstEHeader.EHTYPE.EH_NONE, true, eMsgBoxAlign.CENTER)
    {
        mBGTex = TaiManager.Instance.GetInfo("ios_guild_ready_popup_1");

        // Keys 4 down to 1 map to the textures with suffixes s, a, b and c. Dictionary.Add throws
        // on a repeated key, so each grade is added once.
        mGradeIcons.Add(4, TaiManager.Instance.GetInfo("ios_img_enchant_s"));
        mGradeIcons.Add(3, TaiManager.Instance.GetInfo("ios_img_enchant_a"));
        mGradeIcons.Add(2, TaiManager.Instance.GetInfo("ios_img_enchant_b"));
        mGradeIcons.Add(1, TaiManager.Instance.GetInfo("ios_img_enchant_c"));

        mBGImg = TaiManager.Instance.GetInfo("ios_btn_main_ranking_list_normal_SkillList");
        mCheckImg = TaiManager.Instance.GetInfo("skillful_popup_check");

        mNormal = TaiManager.Instance.GetInfo("skillful_item_Slot");
        mClicked = TaiManager.Instance.GetInfo("skillful_item_CheckSlot");

        mTexRewardGpMark = TaiManager.Instance.GetInfo("ios_img_main_gpmark");

        mTitle = Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_2070");
    }
}

/// <summary>
/// Confirmation popup for selling every checked item at once, showing each item and the total
/// price.
/// </summary>
public class UI_LockerFunctionsSellingAtOncePopup : UI_LockerFunctionsYesNoPopup
{
    public UI_LockerFunctionsSellingAtOncePopup(string aStr) : base(aStr, ConstEHeader.EHTYPE.EH_POPUP_LOCKER_FUNCTIONS_SELLING_AT_ONCE_POPUP)
    {
        // Both buttons are placed 130 scaled units from the popup centre on y: the left one at
        // -210 and the right one at +30 on x. This uses the mRect already set by the base
        // constructor.
        leftButton.SetPosition(mRect.center.x - 210 * SCALE, mRect.center.y + 130 * SCALE);
        rightButton.SetPosition(mRect.center.x + 30 * SCALE, mRect.center.y + 130 * SCALE);
    }

    public override void DrawBG()
    {
        TextureMgr.Instance.DrawInfo(mBGTex, mRect.center.x, mRect.center.y, TextureMgr.AlignOPT.CENTER_MID);
    }

    /// <summary>
    /// The title is drawn at a vertical offset supplied by ValueTester. The message is drawn only
    /// when it is non-empty.
    /// </summary>
    public override void DrawMsg()
    {
        TextureMgr.Instance.DrawFont("font20", mRect.center.x, mRect.center.y + ValueTester.GetValue(0x01,-219) * SCALE,
          mTitle, Color.white, TextureMgr.AlignOPT.CENTER_MID, 0, 1.0f);

        if (!string.IsNullOrEmpty(mMsg))
        {
            // yOffset is subtracted, so -100 places the message 100 scaled units past the
            // rectangle's middle on y.
            float yOffset = -100.0f;
            if (_align == eMsgBoxAlign.CENTER)
            {
                TextureMgr.Instance.DrawFont("font20", mRect.x + mRect.width / 2, mRect.y + mRect.height / 2 - yOffset * SCALE,
                mMsg, Color.white, TextureMgr.AlignOPT.CENTER_MID, 0, 1.0f);
            }
            else if (_align == eMsgBoxAlign.LEFT)
            {
                // With LEFT alignment, the text starts at the message-box texture's left edge plus
                // an inset of 82 for the big box or 42 otherwise, each multiplied by
                // GuiControl.SCALE.
                float parm = 0f;

                if (_bigSize == true)
                {
                    parm = 82f;
                }
                else
                {
                    parm = 42f;
                }

                TextureMgr.Instance.DrawFont("font20", mRect.x + (mRect.width / 2) - (mTexMsgBoxBase.Width / 2) + (parm * GuiControl.SCALE), mRect.y + mRect.height / 2 - yOffset * SCALE,
                mMsg, Color.white, TextureMgr.AlignOPT.LEFT_MID, 0, 1.0f);
            }

        }
    }

    /// <summary>
    /// Each checked entry is resolved by its type through InvenManager, with its inventory index
    /// narrowed to short, and drawn at list position i.
    /// </summary>
    public override void Draw(Material mat)
    {
        base.Draw(mat);

        InvenItemBase CheckingItem = null;
        for (int i = 0; i < Singleton<LockerFunctionsManager>.Instance.m_ListCheckingItemInventoryInfo.Count; i++)
        {
            var itemInfo = Singleton<LockerFunctionsManager>.Instance.m_ListCheckingItemInventoryInfo[i];
            var ItemType = Singleton<LockerFunctionsManager>.Instance.m_ListCheckingItemInventoryInfo[i].m_eItemType;
            int ItemIndex = Singleton<LockerFunctionsManager>.Instance.m_ListCheckingItemInventoryInfo[i].m_nInventoryIndex;

            if (ItemType == NetMessage.eITEM_TYPE.EQUIP_CLUB)
            {
                CheckingItem = Singleton<InvenManager>.Instance.GetClubItem((short)ItemIndex);
            }
            else if (ItemType == NetMessage.eITEM_TYPE.EQUIP_GOLFBAG)
            {
                CheckingItem = Singleton<InvenManager>.Instance.GetGolfBagItem((short)ItemIndex);
            }
            else if (ItemType == NetMessage.eITEM_TYPE.EQUIP_COVEREQUIPMENT)
            {
                CheckingItem = Singleton<InvenManager>.Instance.GetCoverItem((short)ItemIndex);
            }

            DrawInventory(CheckingItem, ItemType, i);
        }

        // The total comes from the manager rather than from summing the drawn items, and is drawn
        // once per frame in green.
        TextureMgr.Instance.DrawFont("font30", mRect.center.x, mRect.center.y + 60 * SCALE,
         Singleton<LockerFunctionsManager>.Instance.GetResultPrice().ToString(), Color.green, TextureMgr.AlignOPT.CENTER_MID, 0, 1.0f);
    }

    /// <summary>
    /// index moves the x coordinate by 104 per entry and index2 moves the y coordinate by 107, so
    /// entries 0 to 4 form one row and 5 onward a second row. For example, aIndex 7 gives index 2
    /// and index2 1, for offsets base+208 on x and base+107 on y.
    /// </summary>
    public void DrawInventory(InvenItemBase aInvenItem, NetMessage.eITEM_TYPE aItemType, int aIndex)
    {
        int index = aIndex;
        int index2 = 0;

        if (aIndex > 4)
        {
            index = aIndex - 5;
            index2 = 1;
        }

        var selected2 = aInvenItem as InvenClubItem;
        var selected3 = aInvenItem as InvenGolfBagItem;
        var selected4 = aInvenItem as InvenCoverItem;

        float GradePosY = ValueTester.GetValue(1,-246) + (index * 104);
        float GradePosX = ValueTester.GetValue(0x02,-125) + (index2 * 107);

        float ItemPosY = ValueTester.GetValue(0x01,-209) + (index * 104);
        float ItemPosX = ValueTester.GetValue(0x02,-132) + (index2 * 107);

        // A null item draws nothing, leaving its slot empty.
        if (aInvenItem != null)
        {
            mItemTex = TaiManager.Instance.GetInfo(gs.gsString.GetItemTextureName(aInvenItem.m_iItemID));
            TextureMgr.Instance.DrawInfo(mNormal, mRect.center.x + ItemPosY * SCALE, mRect.center.y + ItemPosX * SCALE, TextureMgr.AlignOPT.CENTER_MID);
            TextureMgr.Instance.DrawInfo(mItemTex, new Vector2(mRect.center.x + ItemPosY * SCALE, mRect.center.y + ItemPosX * SCALE), new Vector2(0.7f, 0.7f), Color.white, TextureMgr.AlignOPT.CENTER_MID);

            // At most one grade badge is drawn, taken from the first cast that succeeds; items of
            // any other class get no badge.
            if (selected2 != null)
            {
                TextureMgr.Instance.DrawItemGrade(mRect.center.x + GradePosY * SCALE, mRect.center.y + GradePosX * SCALE, (NetMessage.eITEM_RANK)selected2.m_Inven.itemRank,
                new Vector2(0.8f, 0.8f));
            }
            else if (selected3 != null)
            {
                TextureMgr.Instance.DrawItemGrade(mRect.center.x + GradePosY * SCALE, mRect.center.y + GradePosX * SCALE, (NetMessage.eITEM_RANK)selected3.m_Inven.itemRank,
                new Vector2(0.8f, 0.8f));
            }
            else if (selected4 != null)
            {
                TextureMgr.Instance.DrawItemGrade(mRect.center.x + GradePosY * SCALE, mRect.center.y + GradePosX * SCALE, (NetMessage.eITEM_RANK)selected4.m_Inven.itemRank,
                new Vector2(0.8f, 0.8f));
            }

            // The GP mark sits at a fixed spot 90 scaled units left of the price text, so every
            // non-null item redraws it in the same place.
            TextureMgr.Instance.DrawInfo(mTexRewardGpMark, mRect.center.x + -90f * SCALE, mRect.center.y + 60f * SCALE, TextureMgr.AlignOPT.CENTER_MID);
        }
    }
}

/// <summary>
/// Differs from its base only in the header type it passes.
/// </summary>
public class UI_LockerFunctionsLockerPopup : UI_LockerFunctionsYesNoPopup
{
    public UI_LockerFunctionsLockerPopup(string aStr) : base(aStr, ConstEHeader.EHTYPE.EH_POPUP_LOCKER_FUNCTIONS_LOCKER_POPUP)
    {

    }


}
