using System.Collections.Generic;
using NetMessage;

/// <summary>
/// The use items whose effects are in force, by inventory slot: items of an equip type while they
/// are equipped, the others while they are held (InvenManager adds and removes them).
/// </summary>
public class ItemEffectManager : Singleton<ItemEffectManager>
{
	private Dictionary<short, InvenUseItem> m_dicItem = new Dictionary<short, InvenUseItem>();

	public void AddItem(InvenUseItem kInven)
	{
		if (kInven == null)
			return;
		m_dicItem[kInven.m_shInvenIndex] = kInven;
	}

	public void RemoveItem(short sbInvenIndex)
	{
		m_dicItem.Remove(sbInvenIndex);
	}

	public void ClearAll()
	{
		m_dicItem.Clear();
	}

	/// <summary>
	/// Pins and balls are equipped; the other use types work while held.
	/// </summary>
	public bool IsEquipItem(eUSEITEM_TYPE eType)
	{
		return eType >= eUSEITEM_TYPE.USE_PIN && eType < eUSEITEM_TYPE.USE_EQUIPMAX;
	}

	/// <summary>
	/// The effect value the item's data gives, whoever holds it.
	/// </summary>
	public int GetEffectValue(int nItemID, eITEM_EFFECT_TYPE eType)
	{
		ItemBase kItem = Singleton<ItemManager>.Instance.GetItem(nItemID);
		if (kItem == null)
			return 0;
		ItemEffect kEffect = kItem.GetItemEffect(eType);
		return (kEffect == null) ? 0 : kEffect.m_nEffect;
	}

	/// <summary>
	/// The effect value of the item when the player has it in force, else 0.
	/// </summary>
	public int GetMyEffectValue(int nItemID, eITEM_EFFECT_TYPE eType)
	{
		foreach (InvenUseItem kInven in m_dicItem.Values)
		{
			if (kInven.m_iItemID == nItemID)
				return GetEffectValue(nItemID, eType);
		}
		return 0;
	}

	/// <summary>
	/// The item in force whose effect of this type has the value nIndex (the play kind or the
	/// button it serves); the one of lowest priority number wins.
	/// </summary>
	public InvenUseItem GetEffectItem(eITEM_EFFECT_TYPE eType, int nIndex)
	{
		InvenUseItem kFound = null;
		int nPriority = int.MaxValue;
		foreach (InvenUseItem kInven in m_dicItem.Values)
		{
			if (kInven.m_ItemBase == null)
				continue;
			ItemEffect kEffect = kInven.m_ItemBase.GetItemEffect(eType);
			if (kEffect == null || kEffect.m_nEffect != nIndex)
				continue;
			if (kFound == null || kEffect.m_nPriority < nPriority)
			{
				kFound = kInven;
				nPriority = kEffect.m_nPriority;
			}
		}
		return kFound;
	}

	/// <summary>
	/// Fires the effect of this type of the items in force; returns the summed effect value.
	/// </summary>
	public int ExecuteEffect(eITEM_EFFECT_TYPE eType)
	{
		int nValue = 0;
		foreach (InvenUseItem kInven in m_dicItem.Values)
		{
			if (kInven.m_ItemBase == null)
				continue;
			ItemEffect kEffect = kInven.m_ItemBase.GetItemEffect(eType);
			if (kEffect != null)
				nValue += kEffect.m_nEffect;
		}
		return nValue;
	}
}
