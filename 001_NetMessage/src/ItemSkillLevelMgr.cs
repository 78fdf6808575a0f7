using System.Collections.Generic;
using System.Xml;
using NetMessage;
using System.Globalization;

/// <summary>
/// Item skill level-up: an item's three skills fill with points in turn; equipment given up as
/// material adds points (its grade's base points, its enchant and option and a bonus for the same
/// kind), and the server's answer multiplies the total by the normal, great or excellent bonus.
/// The skill and material tables are GAMEDATA/ItemSkillScript.
/// </summary>
public class ItemSkillLevelMgr : Singleton<ItemSkillLevelMgr>
{
	private enum STATE
	{
		READY,
		PROGRESS,
		RESULT,
	}

	private class Material
	{
		public short mInvenIndex;
		public eITEM_TYPE mItemType;
		public InvenItemBase mInvenItem;
	}

	private STATE mState = STATE.READY;
	private InvenItemBase mItem = null;
	private List<ItemSkillInfoBase> m_listSkillInfo = new List<ItemSkillInfoBase>();
	private List<ItemSkillInfoMaterial> m_listMaterialInfo = new List<ItemSkillInfoMaterial>();
	private List<Material> m_listMaterial = new List<Material>();

	// Points an enchant level, an option grade and a material of the item's own kind add.
	private int m_iEnchantPoint = 0;
	private int m_iOptionPoint = 0;
	private int m_iSameTypePoint = 0;

	public UI_EnchantItemSkillPanel mPanelControl = null;

	// The item's points and each skill's maximum.
	public int mSkillPoint1, mSkillPoint2, mSkillPoint3;
	public int mSkillPointMax1 = 1, mSkillPointMax2 = 1, mSkillPointMax3 = 1;

	// The material the request names (the first one chosen), and what the screen shows of it.
	public int mSelectedMaterialItemType = -1;
	public int mSelectedMaterialInvenIndex = -1;
	public TexInfo mSelectedComposeTex = null;
	public int mSelectedEnchantGrade = 0;
	public int mMaterialItemRank = 0;

	// [0] materials chosen, [1] their base points, [2] enchant, [3] option, [4] same kind, [5] rank
	// (legend or above) points.
	public int[] mTotalValue = new int[6];

	// The answer's bonus: 1 normal, 2 great, 3 excellent, and the multiplier of each.
	public int mBonusType = 0;
	public float mNormal = 1f;
	public float mGreat = 1.5f;
	public float mExcellent = 2f;

	public ItemSkillLevelMgr()
	{
		Parse("GAMEDATA/ItemSkillScript");
	}

	public bool Parse(string strFile)
	{
		XMLDoc doc = new XMLDoc(strFile, false);
		if (doc.FileNotFount)
			return false;

		foreach (XmlNode node in doc.SelectNodes("/db/ItemSkill_Set/ItemSkill_Info"))
		{
			XmlElement xe = node as XmlElement;
			int level = 0, point = 0;
			int.TryParse(xe.GetAttribute("Skill_Level"), out level);
			int.TryParse(xe.GetAttribute("Point"), out point);
			m_listSkillInfo.Add(new ItemSkillInfoBase(xe.GetAttribute("Type"), xe.GetAttribute("Rank"), level,
				gs.XMLUtil.ParseBool(xe.GetAttribute("Active")), point, xe.GetAttribute("Text_Key"), xe.GetAttribute("Text2_Key"), xe.GetAttribute("Lock_Key")));
		}

		foreach (XmlNode node in doc.SelectNodes("/db/ItemSkill_Material_Set/Material_Info"))
		{
			XmlElement xe = node as XmlElement;
			int point = 0;
			int.TryParse(xe.GetAttribute("Point"), out point);
			m_listMaterialInfo.Add(new ItemSkillInfoMaterial(xe.GetAttribute("Type"), xe.GetAttribute("Rank"), point));
		}

		foreach (XmlNode node in doc.SelectNodes("/db/ItemSkill_Bonus_Set/Bonus_Info"))
		{
			XmlElement xe = node as XmlElement;
			float.TryParse(xe.GetAttribute("Normal"), NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out mNormal);
			float.TryParse(xe.GetAttribute("Great"), NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out mGreat);
			float.TryParse(xe.GetAttribute("Excellent"), NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out mExcellent);
			int.TryParse(xe.GetAttribute("Enchant_Point"), out m_iEnchantPoint);
			int.TryParse(xe.GetAttribute("Option_Point"), out m_iOptionPoint);
			int.TryParse(xe.GetAttribute("Same_Type_Point"), out m_iSameTypePoint);
		}
		return true;
	}

	#region 대상 아이템
	/// <summary>
	/// The item whose skills level up; setting it reads its points.
	/// </summary>
	public InvenItemBase Item
	{
		get { return mItem; }
		set
		{
			mItem = value;
			RefreshSkillPoint();
		}
	}

	public bool IsClubSkillLevel { get { return mItem is InvenClubItem; } }
	public bool IsGolfBagSkillLevel { get { return mItem is InvenGolfBagItem; } }
	public bool IsCoverSkillLevel { get { return mItem is InvenCoverItem; } }
	public InvenClubItem ClubItem { get { return mItem as InvenClubItem; } }
	public InvenGolfBagItem GolfBagItem { get { return mItem as InvenGolfBagItem; } }
	public InvenCoverItem CoverItem { get { return mItem as InvenCoverItem; } }

	private void RefreshSkillPoint()
	{
		InvenEquipmentItem item = mItem as InvenEquipmentItem;
		if (item == null || item.m_EquipInven == null)
			return;

		EQUIPITEM inven = item.m_EquipInven;
		eITEM_RANK rank = (eITEM_RANK)inven.itemRank;
		mSkillPoint1 = inven.skill1Point;
		mSkillPoint2 = inven.skill2Point;
		mSkillPoint3 = inven.skill3Point;
		mSkillPointMax1 = System.Math.Max(1, GetMaxSkillValue(item.m_ItemType, rank, 1));
		mSkillPointMax2 = System.Math.Max(1, GetMaxSkillValue(item.m_ItemType, rank, 2));
		mSkillPointMax3 = System.Math.Max(1, GetMaxSkillValue(item.m_ItemType, rank, 3));
	}
	#endregion

	#region 스킬 정보
	// Covers share the skills of the other (avatar) items, as ItemSkillInfoBase files them.
	public ItemSkillInfoBase GetSkillInfo(eITEM_TYPE type, eITEM_RANK rank, int skillLevel)
	{
		eITEM_TYPE key = (type == eITEM_TYPE.ITEM_TYPE_CLUB || type == eITEM_TYPE.ITEM_TYPE_GOLFBAG) ? type : eITEM_TYPE.ITEM_TYPE_AVATAR;
		return m_listSkillInfo.Find(x => x.mItemType == key && x.mItemRank == rank && x.mSkillLevel == skillLevel);
	}

	public bool IsActive(eITEM_TYPE type, eITEM_RANK rank, int skillLevel)
	{
		ItemSkillInfoBase info = GetSkillInfo(type, rank, skillLevel);
		return info != null && info.mActive;
	}

	/// <summary>
	/// Points the skill needs to be full; 0 when the grade has no such skill.
	/// </summary>
	public int GetMaxSkillValue(eITEM_TYPE type, eITEM_RANK rank, int skillLevel)
	{
		ItemSkillInfoBase info = GetSkillInfo(type, rank, skillLevel);
		return (info == null) ? 0 : info.mPoint;
	}

	public string GetSkillLevelText(eITEM_TYPE type, eITEM_RANK rank, int skillLevel)
	{
		ItemSkillInfoBase info = GetSkillInfo(type, rank, skillLevel);
		return (info == null) ? string.Empty : info.mSkillText;
	}

	public string GetDetailStr(eITEM_TYPE type, eITEM_RANK rank, int skillLevel)
	{
		ItemSkillInfoBase info = GetSkillInfo(type, rank, skillLevel);
		return (info == null) ? string.Empty : info.mSkillText2;
	}

	/// <summary>
	/// What a locked skill tells the player to do to open it.
	/// </summary>
	public string GetGuideStr(eITEM_TYPE type, eITEM_RANK rank, int skillLevel)
	{
		ItemSkillInfoBase info = GetSkillInfo(type, rank, skillLevel);
		return (info == null) ? string.Empty : info.mLockText;
	}

	public int GetSkillLevel(EQUIPITEM item)
	{
		return (item == null) ? 0 : item.skillLevel;
	}
	#endregion

	#region 재료
	/// <summary>
	/// Points a material gives: its grade's base points, points per enchant level and option
	/// grade, and the bonus for a material of the item's own kind.
	/// </summary>
	public int GetTotalBonus(InvenEquipmentItem material)
	{
		int[] value = GetMaterialValue(material);
		return value[1] + value[2] + value[3] + value[4] + value[5];
	}

	// [1] base, [2] enchant, [3] option, [4] same kind, [5] rank points of one material.
	public int[] GetMaterialValue(InvenEquipmentItem material)
	{
		int[] value = new int[6];
		if (material == null || material.m_EquipInven == null)
			return value;

		eITEM_RANK rank = (eITEM_RANK)material.m_EquipInven.itemRank;
		eITEM_TYPE key = (material.m_ItemType == eITEM_TYPE.ITEM_TYPE_CLUB || material.m_ItemType == eITEM_TYPE.ITEM_TYPE_GOLFBAG) ? material.m_ItemType : eITEM_TYPE.ITEM_TYPE_AVATAR;
		ItemSkillInfoMaterial info = m_listMaterialInfo.Find(x => x.mItemType == key && x.mItemRank == rank);
		int basePoint = (info == null) ? 0 : info.mPoint;

		if (rank >= eITEM_RANK.LEGEND_RANK)
			value[5] = basePoint;
		else
			value[1] = basePoint;

		value[2] = material.m_EquipInven.enchantInfo.enchantRank * m_iEnchantPoint;
		value[3] = GetOptionGrade(material) * m_iOptionPoint;

		InvenEquipmentItem target = mItem as InvenEquipmentItem;
		if (target != null && target.m_ItemType == material.m_ItemType)
			value[4] = m_iSameTypePoint;

		return value;
	}

	private int GetOptionGrade(InvenEquipmentItem material)
	{
		int index = material.m_EquipInven.option[0].currentIndex;
		if (index <= 0)
			return 0;
		switch (material.m_ItemType)
		{
			case eITEM_TYPE.ITEM_TYPE_CLUB: return Singleton<MixItemMgr>.Instance.GetClubGrade(index);
			case eITEM_TYPE.ITEM_TYPE_GOLFBAG: return Singleton<MixItemMgr>.Instance.GetGolfBagGrade(index);
			case eITEM_TYPE.ITEM_TYPE_CORVER: return Singleton<MixItemMgr>.Instance.GetCoverGrade(index);
		}
		return 0;
	}

	public void ToggleSelect(short invenIndex, eITEM_TYPE itemType, InvenItemBase invenItem)
	{
		Material material = m_listMaterial.Find(x => x.mInvenIndex == invenIndex && x.mItemType == itemType);
		if (material != null)
			m_listMaterial.Remove(material);
		else
			m_listMaterial.Add(new Material { mInvenIndex = invenIndex, mItemType = itemType, mInvenItem = invenItem });

		SetSelectedMaterial();
	}

	public bool ContainsMaterial(short invenIndex, eITEM_TYPE itemType)
	{
		return m_listMaterial.Exists(x => x.mInvenIndex == invenIndex && x.mItemType == itemType);
	}

	public bool IsSelectedMaterial()
	{
		return m_listMaterial.Count > 0;
	}

	/// <summary>
	/// Whether a material of legend grade or above is chosen (giving it up is asked first).
	/// </summary>
	public bool ContainLegendGrade()
	{
		foreach (Material material in m_listMaterial)
		{
			InvenEquipmentItem item = material.mInvenItem as InvenEquipmentItem;
			if (item != null && item.m_EquipInven != null && (eITEM_RANK)item.m_EquipInven.itemRank >= eITEM_RANK.LEGEND_RANK)
				return true;
		}
		return false;
	}

	public void SelectClear()
	{
		m_listMaterial.Clear();
		SetSelectedMaterial();
	}

	public void ClearMaterialList()
	{
		SelectClear();
		InitBonusValue();
	}

	private void SetSelectedMaterial()
	{
		if (m_listMaterial.Count == 0)
		{
			mSelectedMaterialItemType = -1;
			mSelectedMaterialInvenIndex = -1;
			return;
		}
		mSelectedMaterialItemType = (int)m_listMaterial[0].mItemType;
		mSelectedMaterialInvenIndex = m_listMaterial[0].mInvenIndex;
	}

	/// <summary>
	/// Sums the chosen materials into mTotalValue.
	/// </summary>
	public void SetTotalValue()
	{
		InitBonusValue();
		mTotalValue[0] = m_listMaterial.Count;
		foreach (Material material in m_listMaterial)
		{
			int[] value = GetMaterialValue(material.mInvenItem as InvenEquipmentItem);
			for (int i = 1; i < mTotalValue.Length; i++)
				mTotalValue[i] += value[i];
		}
	}

	public void InitBonusValue()
	{
		for (int i = 0; i < mTotalValue.Length; i++)
			mTotalValue[i] = 0;
	}

	/// <summary>
	/// All points the chosen materials give before the answer's bonus.
	/// </summary>
	public int TotalBonus()
	{
		int total = 0;
		for (int i = 1; i < mTotalValue.Length; i++)
			total += mTotalValue[i];
		return total;
	}
	#endregion

	#region 진행 상태
	public void SetToReady() { mState = STATE.READY; }
	public bool IsReadyState() { return mState == STATE.READY; }
	public bool IsProgressState() { return mState == STATE.PROGRESS; }
	public bool IsResultState() { return mState == STATE.RESULT; }

	/// <summary>
	/// The server's answer: the bonus it rolled and the item with its new points; the panel plays
	/// the level-up.
	/// </summary>
	public void RecvResult(int bonusType, EQUIPITEM item)
	{
		mBonusType = bonusType;
		mState = STATE.PROGRESS;

		// The answer's record goes into the inventory entry as the entry's own kind (the locker reads
		// a club's record as a CLUBITEM, a bag's as a GOLFBAGITEM).
		InvenEquipmentItem target = mItem as InvenEquipmentItem;
		if (target != null && item != null)
		{
			InvenManager inven = Singleton<InvenManager>.Instance;
			switch (target.m_ItemType)
			{
				case eITEM_TYPE.ITEM_TYPE_CLUB:
					inven.SetClubItem(target.m_shInvenIndex, new CLUBITEM(item));
					break;
				case eITEM_TYPE.ITEM_TYPE_GOLFBAG:
					inven.SetGolfBagItem(target.m_shInvenIndex, new GOLFBAGITEM(item));
					break;
				case eITEM_TYPE.ITEM_TYPE_CORVER:
					inven.SetCoverItem(target.m_shInvenIndex, new CORVERITEM(item));
					break;
			}
		}

		if (mPanelControl != null)
			mPanelControl.StartSkillUp();
	}

	public void EndAni()
	{
		mState = STATE.RESULT;
	}

	/// <summary>
	/// After the bonus animation the bars show the item's new points and the spent materials are
	/// gone from the choice.
	/// </summary>
	public void OneShotAniEnd()
	{
		RefreshSkillPoint();
		SelectClear();
	}
	#endregion
}
