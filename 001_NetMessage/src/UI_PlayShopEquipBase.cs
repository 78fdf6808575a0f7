/*
 * Base for the play shop equipment slot buttons. A slot shows an item icon, a count above 1 and an
 * enchant level above 0, or a flickering empty icon when it has no texture. The first click on a
 * filled slot clears the other slots and opens a release button. A second click cancels it.
 * Subclasses fill the slot through SetItemInfo, usually via SetViewItem. The base constructor
 * calls SetItemInfo, so an override runs before the subclass constructor body.
 */
using gs;
using UnityEngine;
using NetMessage;

public class UI_PlayShopEquipBase : Gui2ImgBtn
{
	public enum eEquipBtnType
	{
		CLUB,
		CLUBBAG,
		PIN,
		BALL,
		COVER,
		/// <summary>
		/// ALL matches no slot; it is only a filter for PlayShopUIManager.RefreshShopItemUIs.
		/// </summary>
		ALL
	}

	public UI_PlayShopEquipBase.eEquipBtnType eBtnType;

	protected TexInfo _texItem;

	protected TexInfo _texEmpty;

	protected int _nItemCount;

	protected int _nItemEnchant;

	protected int _nDist;

	protected int _nBackSpin;

	/// <summary>
	/// Four ability values, stored in the same positions as the array given to SetItemStat.
	/// </summary>
	protected short[] _sPICS = new short[4];

	/// <summary>
	/// Counts clicks on a filled slot. 1 means selected with a release button shown; a second click
	/// resets it to 0.
	/// </summary>
	protected int _nClickCount;

	protected UI_PlayShopEquipRelease _mEquipReleaseBtn;

	public UI_PlayShopEquipBase(GuiControl parent, TextureMgr.AlignOPT alignOpt, string imgName, string downImage, float marginx, float marginy) : base(parent, imgName, downImage, alignOpt, marginx, marginy, ConstEHeader.EHTYPE.EM_BTN_COMMON_1, 1f)
	{
		// Loaded before SetItemInfo so that an empty slot can be drawn right away.
		_texEmpty = TaiManager.Instance.GetInfo("ios_btn_quickshop_slot_empty");
		SetItemInfo();
	}

	public override void Draw(Material mat)
	{
		float scale = TextureMgr.Instance.SCALE;
		TexInfo imgName = GetImgName();
		TextureMgr.Instance.DrawInfo(imgName, new Vector2(mRect.x, mRect.y), new Vector2(mImgScale, mImgScale), new Color(1f, 1f, 1f, mAlpha), TextureMgr.AlignOPT.LEFT_TOP);
		if (_texItem == null)
		{
			TextureMgr.Instance.DrawFlickeringImage(_texEmpty, new Vector2(mRect.x, mRect.y), new Vector2(0.77f, 0.77f), Color.white, TextureMgr.AlignOPT.LEFT_TOP, 800, 800, 400, 0);
		}
		else
		{
			TextureMgr.Instance.DrawInfo(_texItem, new Vector2(mRect.x + mRect.width / 2f, mRect.y + mRect.height / 2f), new Vector2(0.75f, 0.75f), Color.white, TextureMgr.AlignOPT.CENTER_MID);
			if (_nItemCount > 1)
			{
				string text = string.Format("x{0}", _nItemCount);
				TextureMgr.Instance.DrawFont("font20OutLine", mRect.x + mRect.width - 12f * scale, mRect.y + mRect.height - 12f * scale, text, gsColor.SkyBlue, TextureMgr.AlignOPT.RIGHT_BOT, 2, 1f, true, -1, true, false, eLANGUAGE_CODE.LANGUAGE_CODE_NUM);
			}
			if (_nItemEnchant > 0)
			{
				string text2 = string.Format("+{0}", _nItemEnchant);
				TextureMgr.Instance.DrawFont("font28ItemGrade", mRect.x + mRect.width - 8f * scale, mRect.y + 8f * scale, text2, Color.white, TextureMgr.AlignOPT.RIGHT_TOP, -2, 1f, true, -1, true, false, eLANGUAGE_CODE.LANGUAGE_CODE_NUM);
			}
		}
		// Children such as the release button are drawn here, because this Draw does not call
		// base.Draw.
		for (int i = 0; i < mChildren.Count; i++)
		{
			mChildren[i].DrawControl(mat);
		}
	}

	public void ReleaseBtnClicked()
	{
		mClicked = false;
		if (_mEquipReleaseBtn != null)
		{
			_mEquipReleaseBtn.Destroy(false);
		}
		_nClickCount = 0;
	}

	public override void ClickAction()
	{
		// Only a fresh click clears other slots, so the slot's own selection survives until its
		// second click.
		if (_nClickCount == 0)
		{
			Singleton<PlayShopUIManager>.Instance.ClearClickPlayShopItemUis();
		}
		Singleton<PlayShopUIManager>.Instance.SetPage(eBtnType);
		// An empty slot never becomes selected. Each click keeps its count at 0.
		if (_texItem == null)
		{
			_nClickCount = 0;
		}
		else
		{
			_nClickCount++;
			if (_nClickCount == 1)
			{
				mClicked = true;
				_mEquipReleaseBtn = new UI_PlayShopEquipRelease(this, TextureMgr.AlignOPT.CENTER_BOT, 0f, 10f, eBtnType);
			}
			else
			{
				ClickCancled();
			}
		}
		base.ClickAction();
	}

	public void ClickCancled()
	{
		mClicked = false;
		if (_mEquipReleaseBtn != null)
		{
			_mEquipReleaseBtn.Destroy(false);
		}
		_nClickCount = 0;
	}

	public void SetItemTex(int itemIndex)
	{
		// Item id 0 still loads a texture. SetViewItem sets _texItem to null afterwards to get the
		// empty look.
		_texItem = TaiManager.Instance.GetInfo(gsString.GetItemTextureName(itemIndex));
	}

	public void SetItemCount(int itemCount)
	{
		_nItemCount = itemCount;
	}

	public void SetItemEnchantCount(int itemEnchantCount)
	{
		_nItemEnchant = itemEnchantCount;
	}

	public void SetItemStat(short[] abilitys)
	{
		// Copies positions unchanged: index 0 goes to power, 2 to impact, 1 to control and 3 to
		// stamina, which land back in _sPICS indices 0, 2, 1 and 3. The array needs at least four
		// elements.
		SetItemStat(abilitys[0], abilitys[2], abilitys[1], abilitys[3]);
	}

	public void SetItemStat(short power, short impact, short control, short stamina)
	{
		_sPICS[0] = power;
		_sPICS[2] = impact;
		_sPICS[1] = control;
		_sPICS[3] = stamina;
	}

	public void SetItemInfoEmpty()
	{
		SetItemTex(0);
		SetItemCount(0);
		SetItemEnchantCount(0);
		SetItemStat(0, 0, 0, 0);
	}

	/// <summary>
	/// Shows the entry at index of a play shop list: the item, its count and, for an owned
	/// equipment item, its enchant level and abilities. A missing or empty entry empties the slot.
	/// </summary>
	protected void SetViewItem(eEquipBtnType type, System.Collections.Generic.List<PlayShopDataViewItem> list, int index)
	{
		// An index outside the list or an ITEM_EMPTY entry empties the slot instead of throwing.
		if (list == null || index < 0 || index >= list.Count || list[index]._eShopType == PlayShopDataViewItem.ePLAYSHOPITEMTYPE.ITEM_EMPTY)
		{
			SetItemInfoEmpty();
			_texItem = null;
			return;
		}
		PlayShopDataViewItem view = list[index];
		SetItemTex(view._nItemId);
		SetItemCount(view._nCount);
		// Enchant and stats are reset first, so an entry without an inventory slot does not keep
		// old values.
		SetItemEnchantCount(0);
		SetItemStat(0, 0, 0, 0);
		InvenEquipmentItem equip = null;
		// A negative inventory index means the entry is not owned, so only the icon and count are
		// shown.
		if (view._shInvenIndex >= 0)
		{
			// Only the club, club bag and cover slots look up inventory items. Pin and ball slots
			// never show enchant or stats.
			switch (type)
			{
				case eEquipBtnType.CLUB: equip = Singleton<InvenManager>.Instance.GetClubItem(view._shInvenIndex); break;
				case eEquipBtnType.CLUBBAG: equip = Singleton<InvenManager>.Instance.GetGolfBagItem(view._shInvenIndex); break;
				case eEquipBtnType.COVER: equip = Singleton<InvenManager>.Instance.GetCoverItem(view._shInvenIndex); break;
			}
		}
		if (equip != null)
		{
			SetItemEnchantCount(equip.m_EquipInven.enchantInfo.enchantLevel);
			int[] abt = equip.GetAbility();
			// Uses the same positional mapping as SetItemStat(short[]), with each value cast to
			// short.
			SetItemStat((short)abt[0], (short)abt[2], (short)abt[1], (short)abt[3]);
		}
	}

	public virtual void SetItemInfo()
	{
	}

	public virtual void SetFakeItemInfo(int itemId)
	{
	}
}
