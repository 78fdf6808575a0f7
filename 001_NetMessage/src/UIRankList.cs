/*
 * Shows the enchant rank of up to three option slots of an item. Each UIItemEnchantRank gets its
 * slot index, lock state and toggle flag, and the row is then aligned by its anchor.
 */
using UnityEngine;
using UnityEngine.UI;
using NetMessage;
using gs;
using DG.Tweening;

public class UIRankList : UIBase
{
	public UIItemEnchantRank[] m_LstUIItemEnchantRank = new UIItemEnchantRank[3];
	public HorizontalLayoutGroup m_HorizontalLayoutGroup;
	public VerticalLayoutGroup m_VerticalLayoutGroup;

    private bool m_bIsToggleOptionBoxActive;

	public void SetRank(InvenEquipmentItem item, bool bToggleOptionBox = false)
	{
        if (item == null)
            return;

        m_bIsToggleOptionBoxActive = bToggleOptionBox;
		
		int i = 1;
		int j = 0;
		
		foreach(UIItemEnchantRank unit in m_LstUIItemEnchantRank)
		{
			// Null entries still advance j, so each rank stays tied to its slot index.
			if (unit == null)
			{
				j++;
				continue;
			}

			// Slots at or past optionSlotCount are locked; with 2 slots, indexes 0 and 1 are open
			// and index 2 is locked.
			bool isLock = j > item.m_EquipInven.optionSlotCount - 1;

			unit.SetEnchantRank(item, j, isLock, m_bIsToggleOptionBoxActive);
			j++;
		}
		
		SetStarAlignment();
	}

	/// <summary>
	/// Same rule as UIOverflowGrade: anchorMin.x 0 aligns left, 1 aligns right, anything else is
	/// centred, and a vertical group aligns lower centre.
	/// </summary>
	public void SetStarAlignment()
	{
		m_HorizontalLayoutGroup = this.gameObject.GetComponent<HorizontalLayoutGroup>();
		m_VerticalLayoutGroup = this.gameObject.GetComponent<VerticalLayoutGroup>();

		if (m_HorizontalLayoutGroup != null)
		{
			TextAnchor	textAnchor = TextAnchor.MiddleCenter;
			
			RectTransform rectTransform = this.gameObject.GetComponent<RectTransform>();
			
			if (rectTransform.anchorMin.x == 0.0f)
			{
				textAnchor = TextAnchor.MiddleLeft;
			}
			else if (rectTransform.anchorMin.x == 1.0f)
			{
				textAnchor = TextAnchor.MiddleRight;
			}
			
			m_HorizontalLayoutGroup.childAlignment = textAnchor;
		}
		
		if (m_VerticalLayoutGroup != null)
		{
			m_VerticalLayoutGroup.childAlignment = TextAnchor.LowerCenter;
		}
	}
}
