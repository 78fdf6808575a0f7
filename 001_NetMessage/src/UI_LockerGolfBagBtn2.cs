/*
 * Locker list button for a golf bag, reusing the club button of UI_LockerClubBtn2 with the item
 * type switched to GOLFBAG. UpdateInvenItem reloads the bag from InvenManager and caches its four
 * ability values, which DrawAbillity passes to the ability renderer. DrawItemInfo draws the lock
 * state, rank, enchant, equip, grade and transcend marks for the same item, and ShowItem displays
 * its mesh.
 */
using UnityEngine;

public class UI_LockerGolfBagBtn2 : UI_LockerClubBtn2
{
	private int[] m_nAbility = new int[4];

	public UI_LockerGolfBagBtn2(GuiControl parent, string imgName, string downImage, TextureMgr.AlignOPT alignOpt, float marginx, float marginy, ConstEHeader.EHTYPE eType, InvenItemBase invenItem)
		: base(parent, imgName, downImage, alignOpt, marginx, marginy, eType, invenItem)
	{
		mItemType = gs.ITEM_TYPE.GOLFBAG;
	}

	protected override void UpdateInvenItem()
	{
		// The bag is looked up again by its inventory index so that changes made elsewhere are
		// picked up; if the result is not a golf bag, the cached abilities keep their previous
		// values.
		mInvenItem = Singleton<InvenManager>.Instance.GetGolfBagItem(mInvenItem.m_shInvenIndex);
		CClubOptionTypeGroup cClubOptionTypeGroup = new CClubOptionTypeGroup();
		InvenGolfBagItem invenGolfBagItem = mInvenItem as InvenGolfBagItem;
		if (invenGolfBagItem != null)
		{
			for (int i = 0; i < 4; i++)
			{
				m_nAbility[i] = invenGolfBagItem.GetAbility()[i];
			}
		}
	}

	protected override void DrawItemInfo()
	{
		InvenGolfBagItem invenGolfBagItem = mInvenItem as InvenGolfBagItem;
		mTranscendInfo = invenGolfBagItem.m_EquipInven.transcendInfo;
		// A nonzero itemLock marks the item as protected.
		if (invenGolfBagItem.m_Inven.itemLock == 0)
		{
			m_bProtected = false;
		}
		else
		{
			m_bProtected = true;
		}
		float sCALE = TextureMgr.Instance.SCALE;
		mIsEquipItem = Singleton<InvenManager>.Instance.IsEquipGolfBag(mInvenItem.m_shInvenIndex);
		mItemRank = invenGolfBagItem.m_Inven.itemRank;
		// The max-enchant overlay appears only once the enchant level reaches EFFECT_ENCHANT_RANK.
		if (invenGolfBagItem.m_Inven.enchantInfo.enchantLevel >= Singleton<EnchantInfoManager>.Instance.EFFECT_ENCHANT_RANK)
		{
			TextureMgr.Instance.DrawInfo(mMaxEnchantTex, new Vector2(mRect.x, mRect.y), new Vector2(1f, 1f), Color.white, TextureMgr.AlignOPT.LEFT_TOP);
		}
		DrawRankImg(invenGolfBagItem.m_Inven.itemRank);
		DrawEnchantNum(invenGolfBagItem.m_Inven.enchantInfo.enchantLevel);
		if (mIsEquipItem)
		{
			DrawEquipImg();
		}
		TextureMgr.Instance.DrawInfo(mGradeIcons[0], new Vector2(mRect.x + 358f * GuiControl.SCALE, mRect.y + 8f * sCALE), new Vector2(1f, 1f), Color.white, TextureMgr.AlignOPT.LEFT_TOP);
		TextureMgr.Instance.DrawInfo(mGradeIcons[1], new Vector2(mRect.x + 396f * GuiControl.SCALE, mRect.y + 8f * sCALE), new Vector2(1f, 1f), Color.white, TextureMgr.AlignOPT.LEFT_TOP);
		TextureMgr.Instance.DrawInfo(mGradeIcons[2], new Vector2(mRect.x + 434f * GuiControl.SCALE, mRect.y + 8f * sCALE), new Vector2(1f, 1f), Color.white, TextureMgr.AlignOPT.LEFT_TOP);
		if (mTranscendInfo != null)
		{
			// Draws one star per transcend grade, 15 units apart starting at x 374, at 0.4 scale;
			// grade 3 places stars at 374, 389 and 404 before scaling. Null star textures are
			// skipped.
			for (int i = 0; i < mTranscendInfo.transcendGrade; i++)
			{
				if (mStar[i] != null)
				{
					TextureMgr.Instance.DrawInfo(mStar[i], new Vector2(mRect.x + (float)(374 + i * 15) * GuiControl.SCALE, mRect.y + 67f * sCALE), new Vector2(0.4f, 0.4f), Color.white, TextureMgr.AlignOPT.LEFT_TOP);
				}
			}
		}
	}

	public override void DrawAbillity(float fX, float fY)
	{
		TextureMgr.Instance.ALLDrawAbility(fX, fY, m_nAbility[0], m_nAbility[1], m_nAbility[2], m_nAbility[3], Color.black, 0f, true, 0.72f, 0.72f);
	}

	protected override void ShowItem()
	{
		InvenGolfBagItem invenGolfBagItem = mInvenItem as InvenGolfBagItem;
		if (invenGolfBagItem != null)
		{
			Singleton<OutGameEntityManager>.Instance.ShowGolfBag(invenGolfBagItem.m_ItemBase.m_iMeshIndex);
		}
	}
}
