using System.Collections.Generic;
using NetMessage;

/// <summary>
/// What the player has equipped: one club, cover and golf bag, one use item per use type, and the
/// fashion set the player info names; gives the meshes and textures the avatar is drawn with.
/// </summary>
public class EquipManager
{
	private InvenClubItem m_kClub = null;
	private InvenCoverItem m_kCover = null;
	private InvenGolfBagItem m_kGolfBag = null;
	private Dictionary<eUSEITEM_TYPE, InvenUseItem> m_dicUse = new Dictionary<eUSEITEM_TYPE, InvenUseItem>();

	// eEQ_FASHION_TYPE slot of each avatar part, -1 where the set has no item (hair, face, second body)
	private static readonly int[] ms_FashionSlot = { -1, -1, (int)eEQ_FASHION_TYPE.EQ_CLOTHES, (int)eEQ_FASHION_TYPE.EQ_HAND, -1,
		(int)eEQ_FASHION_TYPE.EQ_SHOES, (int)eEQ_FASHION_TYPE.EQ_HEAD, (int)eEQ_FASHION_TYPE.EQ_SUNGLASS };

	public InvenClubItem GetClub() { return m_kClub; }
	public InvenCoverItem GetCover() { return m_kCover; }
	public InvenGolfBagItem GetGolfBag() { return m_kGolfBag; }

	public void EquipClub(InvenClubItem kInven) { m_kClub = kInven; }
	public void ReleaseClub() { m_kClub = null; }
	public void EquipCover(InvenCoverItem kInven) { m_kCover = kInven; }
	public void ReleaseCover() { m_kCover = null; }
	public void EquipGolfBag(InvenGolfBagItem kInven) { m_kGolfBag = kInven; }
	public void ReleaseGolfBag() { m_kGolfBag = null; }

	/// <summary>
	/// One use item per use type: equipping another of the same type replaces it.
	/// </summary>
	public void EquipUse(InvenUseItem kInven)
	{
		if (kInven == null || kInven.m_ItemBase == null)
			return;
		m_dicUse[kInven.m_ItemBase.m_eUseType] = kInven;
	}

	public void ReleaseUse(InvenUseItem kInven)
	{
		if (kInven == null || kInven.m_ItemBase == null)
			return;
		InvenUseItem kEquip = null;
		if (m_dicUse.TryGetValue(kInven.m_ItemBase.m_eUseType, out kEquip) && kEquip == kInven)
			m_dicUse.Remove(kInven.m_ItemBase.m_eUseType);
	}

	public InvenUseItem GetEquipUse(eUSEITEM_TYPE type)
	{
		InvenUseItem kInven = null;
		m_dicUse.TryGetValue(type, out kInven);
		return kInven;
	}

	public InvenUseItem GetEquipUse(short sbInvenIndex)
	{
		foreach (InvenUseItem kInven in m_dicUse.Values)
		{
			if (kInven.m_shInvenIndex == sbInvenIndex)
				return kInven;
		}
		return null;
	}

	public int GetEquipFashionItemId(eEQ_FASHION_TYPE type)
	{
		FashionSet kSet = Singleton<FashionSetManager>.Instance.GetFashionSet(Singleton<InvenManager>.Instance.GetEquipFashion());
		if (kSet == null || type < eEQ_FASHION_TYPE.EQ_CLOTHES || type >= eEQ_FASHION_TYPE.EQ_TOTALFASHION_MAX)
			return 0;
		return kSet.GetItemIdByFashionType((int)type);
	}

	/// <summary>
	/// Mesh of each avatar part, indexed by gs.FASHIONTYPE; parts the set does not dress keep 0.
	/// </summary>
	public int[] GetFashionMeshIndex()
	{
		int[] arrIndex = new int[(int)gs.FASHIONTYPE.FT_COUNT];
		FashionSet kSet = Singleton<FashionSetManager>.Instance.GetFashionSet(Singleton<InvenManager>.Instance.GetEquipFashion());
		for (int i = 0; i < arrIndex.Length; i++)
		{
			if (kSet != null && ms_FashionSlot[i] >= 0)
				arrIndex[i] = kSet.GetItemMeshByFashionType(ms_FashionSlot[i]);
		}
		return arrIndex;
	}

	public int[] GetFashionTextureIndex()
	{
		int[] arrIndex = new int[(int)gs.FASHIONTYPE.FT_COUNT];
		FashionSet kSet = Singleton<FashionSetManager>.Instance.GetFashionSet(Singleton<InvenManager>.Instance.GetEquipFashion());
		for (int i = 0; i < arrIndex.Length; i++)
		{
			if (kSet != null && ms_FashionSlot[i] >= 0)
				arrIndex[i] = kSet.GetItemTextureByFashionType(ms_FashionSlot[i]);
		}
		return arrIndex;
	}

	public int GetClubMeshIndex()
	{
		return (m_kClub == null || m_kClub.m_ItemBase == null) ? 0 : m_kClub.m_ItemBase.m_iMeshIndex;
	}

	public int GetClubTextureIndex()
	{
		return (m_kClub == null || m_kClub.m_ItemBase == null) ? 0 : m_kClub.m_ItemBase.m_iTextureIndex;
	}

	public int GetGolfBagMeshIndex()
	{
		return (m_kGolfBag == null || m_kGolfBag.m_ItemBase == null) ? 0 : m_kGolfBag.m_ItemBase.m_iMeshIndex;
	}

	public void AllClear()
	{
		m_kClub = null;
		m_kCover = null;
		m_kGolfBag = null;
		m_dicUse.Clear();
	}
}
