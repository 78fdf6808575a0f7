/*
 * Draws one selectable row of the material list for an inventory club, golf bag or cover. The
 * constructor reads the item once and caches what the row shows: name, icon, enchant and item
 * rank, an optional option icon with its title, and the bonus the item would add. Selection is not
 * stored in the row. Draw and the touch handler both ask ItemSkillLevelMgr, keyed by inventory
 * index and item type. A tap toggles the item there and then recomputes the shared totals and the
 * panel gauge.
 */
using NetMessage;
using System;
using System.Collections.Generic;
using gs;
using UnityEngine;

public class UI_SkillUpMaterialBase2 : GuiControl
{
	private TexInfo mBGImg;

	private TexInfo mCheckImg;

	private TexInfo mNormal;

	private TexInfo mClicked;

	private TexInfo mItemTex;

	private TexInfo mOptionTex;

	private string mOptionDesc;

	private string mItemName;

	private InvenItemBase mInvenItem;

	private int mEnchantGrade;

	private int mItemGrade;

	private int mBonus;

	/// <summary>
	/// Maps option grades 1 to 4 to their icons. Only these four keys exist, so the constructor
	/// checks the grade range before it indexes the map.
	/// </summary>
	private Dictionary<int, TexInfo> mGradeIcons = new Dictionary<int, TexInfo>();

	private eITEM_TYPE mItemType;

	public UI_SkillUpMaterialBase2(GuiControl parent, InvenItemBase itembase)
	{
		this.mBGImg = TaiManager.Instance.GetInfo("ios_btn_main_ranking_list_normal_SkillList");
		this.mCheckImg = TaiManager.Instance.GetInfo("skillful_popup_check");
		this.mNormal = TaiManager.Instance.GetInfo("skillful_item_Slot");
		this.mClicked = TaiManager.Instance.GetInfo("skillful_item_CheckSlot");
		// Each row is a fixed 532 units wide and 4 units taller than the background image. Rows
		// are centered in the parent list.
		OriginalInfo rect = TextureMgr.AdjRect(parent, TextureMgr.AlignOPT.CENTER_MID, 0f, 0f, 532f, (float)(this.mBGImg.Height + 4));
		base.Init(parent, rect);
		this.mGradeIcons.Add(4, TaiManager.Instance.GetInfo("ios_img_enchant_s"));
		this.mGradeIcons.Add(3, TaiManager.Instance.GetInfo("ios_img_enchant_a"));
		this.mGradeIcons.Add(2, TaiManager.Instance.GetInfo("ios_img_enchant_b"));
		this.mGradeIcons.Add(1, TaiManager.Instance.GetInfo("ios_img_enchant_c"));
		this.mInvenItem = itembase;
		// With a null item, every item field stays unset, and Draw and onTouchUp_1 skip the item
		// content and the selection toggle.
		if (this.mInvenItem != null)
		{
			string itemTextureName = gsString.GetItemTextureName(itembase.m_iItemID);
			ItemBase item = Singleton<ItemManager>.Instance.GetItem(this.mInvenItem.m_iItemID);
			this.mItemName = Singleton<LocalizedMgr>.Instance.GetLocalText(item.m_strName, false);
			this.mItemTex = TaiManager.Instance.GetInfo(itemTextureName);
			// The three casts below run in turn. Each cast that matches fills the same grade,
			// type, option and bonus fields, and if none matches, mItemType keeps its default
			// value.
			InvenClubItem invenClubItem = this.mInvenItem as InvenClubItem;
			if (invenClubItem != null)
			{
				this.mEnchantGrade = invenClubItem.m_Inven.enchantInfo.enchantRank;
				this.mItemGrade = (int)invenClubItem.m_Inven.itemRank;
				this.mItemType = eITEM_TYPE.eITEM_TYPE_CLUB;
				// The option icon and title are set only when the first option slot has an index
				// above 0 and the grade lookup returns 1 to 4. For example, grade 3 selects the
				// ios_img_enchant_a icon, while grade 0 or 5 leaves mOptionTex null, so Draw omits
				// the option line.
				if (invenClubItem.m_Inven.option[0].currentIndex > 0)
				{
					int clubGrade = Singleton<MixItemMgr>.Instance.GetClubGrade(invenClubItem.m_Inven.option[0].currentIndex);
					if (clubGrade > 0 && clubGrade < 5)
					{
						this.mOptionTex = this.mGradeIcons[clubGrade];
						int currentIndex = invenClubItem.m_Inven.option[0].currentIndex;
						string clubTitleKey = Singleton<MixItemMgr>.Instance.GetClubTitleKey(currentIndex);
						this.mOptionDesc = Singleton<LocalizedMgr>.Instance.GetLocalText(clubTitleKey, false);
					}
				}
				// The bonus is computed once here and is not refreshed while the row exists.
				this.mBonus = Singleton<ItemSkillLevelMgr>.Instance.GetTotalBonus(invenClubItem);
			}
			InvenGolfBagItem invenGolfBagItem = this.mInvenItem as InvenGolfBagItem;
			if (invenGolfBagItem != null)
			{
				this.mEnchantGrade = invenGolfBagItem.m_Inven.enchantInfo.enchantRank;
				this.mItemGrade = (int)invenGolfBagItem.m_Inven.itemRank;
				this.mItemType = eITEM_TYPE.eITEM_TYPE_GOLFBAG;
				if (invenGolfBagItem.m_Inven.option[0].currentIndex > 0)
				{
					int golfBagGrade = Singleton<MixItemMgr>.Instance.GetGolfBagGrade(invenGolfBagItem.m_Inven.option[0].currentIndex);
					if (golfBagGrade > 0 && golfBagGrade < 5)
					{
						this.mOptionTex = this.mGradeIcons[golfBagGrade];
						int currentIndex2 = invenGolfBagItem.m_Inven.option[0].currentIndex;
						string golfBagTitleKey = Singleton<MixItemMgr>.Instance.GetGolfBagTitleKey(currentIndex2);
						this.mOptionDesc = Singleton<LocalizedMgr>.Instance.GetLocalText(golfBagTitleKey, false);
					}
				}
				this.mBonus = Singleton<ItemSkillLevelMgr>.Instance.GetTotalBonus(invenGolfBagItem);
			}
			InvenCoverItem invenCoverItem = this.mInvenItem as InvenCoverItem;
			if (invenCoverItem != null)
			{
				this.mEnchantGrade = invenCoverItem.m_Inven.enchantInfo.enchantRank;
				this.mItemGrade = (int)invenCoverItem.m_Inven.itemRank;
				this.mItemType = eITEM_TYPE.eITEM_TYPE_COVER;
				if (invenCoverItem.m_Inven.option[0].currentIndex > 0)
				{
					int coverGrade = Singleton<MixItemMgr>.Instance.GetCoverGrade(invenCoverItem.m_Inven.option[0].currentIndex);
					if (coverGrade > 0 && coverGrade < 5)
					{
						this.mOptionTex = this.mGradeIcons[coverGrade];
						int currentIndex3 = invenCoverItem.m_Inven.option[0].currentIndex;
						string coverTitleKey = Singleton<MixItemMgr>.Instance.GetCoverTitleKey(currentIndex3);
						this.mOptionDesc = Singleton<LocalizedMgr>.Instance.GetLocalText(coverTitleKey, false);
					}
				}
				this.mBonus = Singleton<ItemSkillLevelMgr>.Instance.GetTotalBonus(invenCoverItem);
			}
		}
	}

	public override void Draw(Material mat)
	{
		// Each frame draws a translucent dark fill over the row, then the background aligned to
		// the row's right edge.
		TextureMgr.Instance.DrawSolidRect(this.mRect, new Color32(0, 0, 0, 64));
		TextureMgr.Instance.DrawInfo(this.mBGImg, this.mRect.xMax, this.mRect.center.y, TextureMgr.AlignOPT.RIGHT_MID);
		if (this.mInvenItem != null)
		{
			// The slot image, checked or normal, follows whatever ToggleSelect or SelectClear last
			// left in ItemSkillLevelMgr for this index and type.
			TexInfo info = (!Singleton<ItemSkillLevelMgr>.Instance.ContainsMaterial(this.mInvenItem.m_shInvenIndex, this.mItemType)) ? this.mNormal : this.mClicked;
			TextureMgr.Instance.DrawInfo(info, this.mRect.x + 53f * GuiControl.SCALE, this.mRect.center.y, TextureMgr.AlignOPT.CENTER_MID);
			TextureMgr.Instance.DrawInfo(this.mItemTex, new Vector2(this.mRect.x + 53f * GuiControl.SCALE, this.mRect.center.y), new Vector2(0.7f, 0.7f), Color.white, TextureMgr.AlignOPT.CENTER_MID);
			TextureMgr.Instance.DrawItemGrade(this.mRect.x + 435f * GuiControl.SCALE, this.mRect.y + 8f * GuiControl.SCALE, (eITEM_RANK)this.mItemGrade, new Vector2(0.8f, 0.8f));
			TextureMgr.Instance.DrawFont("font20", this.mRect.x + 110f * GuiControl.SCALE, this.mRect.y + 31f * GuiControl.SCALE, this.mItemName, Color.white, TextureMgr.AlignOPT.LEFT_MID, 0, 1f, true, -1, true, false, NetMessage.eLANGUAGE_CODE.ENGLISH);
			// The enchant level is overlaid on the icon only when it is positive: rank 7 prints
			// "+7" and rank 0 prints nothing.
			if (this.mEnchantGrade > 0)
			{
				string text = "+" + this.mEnchantGrade;
				TextureMgr.Instance.DrawFont("font28ItemGrade", this.mRect.x + 68f * GuiControl.SCALE, this.mRect.y + 36f * GuiControl.SCALE, text, Color.white, TextureMgr.AlignOPT.CENTER_MID, -3, 1f, true, -1, true, false, NetMessage.eLANGUAGE_CODE.ENGLISH);
			}
			if (Singleton<ItemSkillLevelMgr>.Instance.ContainsMaterial(this.mInvenItem.m_shInvenIndex, this.mItemType))
			{
				TextureMgr.Instance.DrawInfo(this.mCheckImg, this.mRect.x + 55f * GuiControl.SCALE, this.mRect.center.y, TextureMgr.AlignOPT.CENTER_MID);
			}
			if (this.mOptionTex != null)
			{
				TextureMgr.Instance.DrawInfo(this.mOptionTex, this.mRect.x + 108f * GuiControl.SCALE, this.mRect.y + 62f * GuiControl.SCALE, new Vector2(0.8f, 0.8f), Color.white, TextureMgr.AlignOPT.LEFT_MID);
				TextureMgr.Instance.DrawFont("font20", this.mRect.x + 153f * GuiControl.SCALE, this.mRect.y + 61f * GuiControl.SCALE, this.mOptionDesc, Color.white, TextureMgr.AlignOPT.LEFT_MID, 0, 1f, true, -1, true, false, NetMessage.eLANGUAGE_CODE.ENGLISH);
			}
			// The bonus is always drawn with a plus sign, so a zero bonus shows as "+0".
			TextureMgr.Instance.DrawFont("font20", this.mRect.x + 511f * GuiControl.SCALE, this.mRect.y + 60f * GuiControl.SCALE, "+" + this.mBonus.ToString(), gsColor.Orange, TextureMgr.AlignOPT.RIGHT_MID, 0, 1f, true, -1, true, false, NetMessage.eLANGUAGE_CODE.ENGLISH);
		}
		base.Draw(mat);
	}

	/// <summary>
	/// Rows without an item only pass the touch to the base control. For an item row, a release
	/// inside the row toggles its selection and immediately recomputes the totals and the panel
	/// gauge, so the popup's sums match the new selection. The base handler still runs in every
	/// case.
	/// </summary>
	public override bool onTouchUp_1(Vector2 position)
	{
		if (this.mInvenItem == null)
		{
			return base.onTouchUp_1(position);
		}
		if (this.mRect.Contains(position))
		{
			Singleton<ItemSkillLevelMgr>.Instance.ToggleSelect(this.mInvenItem.m_shInvenIndex, this.mItemType, this.mInvenItem);
			Singleton<ItemSkillLevelMgr>.Instance.SetTotalValue();
			Singleton<ItemSkillLevelMgr>.Instance.mPanelControl.SetGaugeWithBonus();
		}
		return base.onTouchUp_1(position);
	}
}
