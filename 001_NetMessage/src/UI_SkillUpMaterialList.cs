/*
 * Builds the scrolling list of items the player may offer as skill level-up materials. It first
 * finds the inventory index of the item being leveled, taken from whichever skill-level mode
 * ItemSkillLevelMgr has active. It then walks clubs, golf bags and covers in turn and keeps each
 * item that is not the leveled item, not equipped and not locked. Each category is sorted with its
 * own comparer, and one row per kept item is added as a child.
 */
using System;
using System.Collections.Generic;
using NetMessage;
using UnityEngine;

public class UI_SkillUpMaterialList : GuiListCtrl
{
	private List<InvenClubItem> mClubList;

	private List<InvenGolfBagItem> mGolfBagList;

	private List<InvenCoverItem> mCoverList;

	public UI_SkillUpMaterialList(GuiControl parent, TextureMgr.AlignOPT alignOpt, float marginx, float marginy, float sizex, float sizey) : base(parent, alignOpt, marginx, marginy, sizex, sizey, 0f)
	{
		// Stays 0 when no mode is set. In that case the error is logged, and because every
		// Is...SkillLevel flag is false, no item is excluded by index below.
		short shInvenIndex = 0;
		if (Singleton<ItemSkillLevelMgr>.Instance.IsClubSkillLevel)
		{
			shInvenIndex = Singleton<ItemSkillLevelMgr>.Instance.ClubItem.m_shInvenIndex;
		}
		else if (Singleton<ItemSkillLevelMgr>.Instance.IsGolfBagSkillLevel)
		{
			shInvenIndex = Singleton<ItemSkillLevelMgr>.Instance.GolfBagItem.m_shInvenIndex;
		}
		else if (Singleton<ItemSkillLevelMgr>.Instance.IsCoverSkillLevel)
		{
			shInvenIndex = Singleton<ItemSkillLevelMgr>.Instance.CoverItem.m_shInvenIndex;
		}
		else
		{
			Singleton<LogManager>.Instance.LogError("UI_SkillUpMaterialList Err!!!");
		}
		// Each GetFirst/GetNext pair walks the inventory through a position kept by InvenManager,
		// so each loop has to begin with its GetFirst call.
		InvenClubItem invenClubItem = Singleton<InvenManager>.Instance.GetFirstClubItem(true);
		InvenClubItem equipClub = Singleton<InvenManager>.Instance.GetEquipClub();
		this.mClubList = new List<InvenClubItem>();
		while (invenClubItem != null)
		{
			// The leveled item is skipped only within its own category, because the index is
			// compared only when that category's mode is active. The equipped item and locked
			// items (itemLock not 0) are also left out.
			bool flag = !Singleton<ItemSkillLevelMgr>.Instance.IsClubSkillLevel || (Singleton<ItemSkillLevelMgr>.Instance.IsClubSkillLevel && invenClubItem.m_shInvenIndex != shInvenIndex);
			if (flag && (equipClub == null || invenClubItem.m_shInvenIndex != equipClub.m_shInvenIndex))
			{
				if (invenClubItem.m_Inven.itemLock == 0)
				{
					this.mClubList.Add(invenClubItem);
				}
			}
			invenClubItem = Singleton<InvenManager>.Instance.GetNextClubItem();
		}
		// Rows are created after sorting, so their order follows the comparer. Clubs come first,
		// then golf bags, then covers.
		this.mClubList.Sort(new ClubMaterialCompare());
		foreach (InvenClubItem current in this.mClubList)
		{
			new UI_SkillUpMaterialBase2(this, current);
		}
		InvenGolfBagItem invenGolfBagItem = Singleton<InvenManager>.Instance.GetFirstGolfBagItem();
		InvenGolfBagItem equipGolfBag = Singleton<InvenManager>.Instance.GetEquipGolfBag();
		this.mGolfBagList = new List<InvenGolfBagItem>();
		while (invenGolfBagItem != null)
		{
			bool flag2 = !Singleton<ItemSkillLevelMgr>.Instance.IsGolfBagSkillLevel || (Singleton<ItemSkillLevelMgr>.Instance.IsGolfBagSkillLevel && invenGolfBagItem.m_shInvenIndex != shInvenIndex);
			if (flag2 && (equipGolfBag == null || invenGolfBagItem.m_shInvenIndex != equipGolfBag.m_shInvenIndex))
			{
				if (invenGolfBagItem.m_Inven.itemLock == 0)
				{
					this.mGolfBagList.Add(invenGolfBagItem);
				}
			}
			invenGolfBagItem = Singleton<InvenManager>.Instance.GetNextGolfBagItem();
		}
		this.mGolfBagList.Sort(new GolfBagMaterialCompare());
		foreach (InvenGolfBagItem current2 in this.mGolfBagList)
		{
			new UI_SkillUpMaterialBase2(this, current2);
		}
		InvenCoverItem invenCoverItem = Singleton<InvenManager>.Instance.GetFirstCoverItem();
		InvenCoverItem equipCover = Singleton<InvenManager>.Instance.GetEquipCover();
		this.mCoverList = new List<InvenCoverItem>();
		while (invenCoverItem != null)
		{
			bool flag3 = !Singleton<ItemSkillLevelMgr>.Instance.IsCoverSkillLevel || (Singleton<ItemSkillLevelMgr>.Instance.IsCoverSkillLevel && invenCoverItem.m_shInvenIndex != shInvenIndex);
			if (flag3 && (equipCover == null || invenCoverItem.m_shInvenIndex != equipCover.m_shInvenIndex))
			{
				if (invenCoverItem.m_Inven.itemLock == 0)
				{
					this.mCoverList.Add(invenCoverItem);
				}
			}
			invenCoverItem = Singleton<InvenManager>.Instance.GetNextCoverItem();
		}
		this.mCoverList.Sort(new CoverMaterialCompare());
		foreach (InvenCoverItem current3 in this.mCoverList)
		{
			new UI_SkillUpMaterialBase2(this, current3);
		}
	}
}
