/*
 * Draws up to five transcend stars for an equipment item, one per stat byte, taking each star
 * sprite from the stat info for the item's type, grade and star grade. Unused stars are either
 * hidden or shown as blank stars, and the layout groups are realigned only when they are hidden.
 * The first two overloads keep the item for the per-item GetStarSprite, while the third works from
 * type, rank and star bytes alone.
 */
using UnityEngine;
using UnityEngine.UI;
using NetMessage;

public class UIOverflowGrade : MonoBehaviour 
{
	public Image[] m_imgStars = new Image[5];
	public	GameObject[]	m_objEffects = new GameObject[5];

	private InvenEquipmentItem m_Item;
	public HorizontalLayoutGroup m_HorizontalLayoutGroup;
	public VerticalLayoutGroup m_VerticalLayoutGroup;

	public void SetGrade(InvenEquipmentItem item, bool IsShowBlank = false)
	{
        if (item == null)
            return;

		m_Item = item;

		for (int i = 0; i < 5; i ++)
		{
			// Star i shows when i is below the transcend grade and its stat byte is nonzero; for
			// example, grade 3 with bytes 2,0,1 shows stars 0 and 2.
			if (i < m_Item.m_Trancsend.m_bytTranscendGrade && m_Item.m_Trancsend.m_bytTranscendStat[i] > 0)
			{
				m_imgStars[i].gameObject.SetActive(true);
				m_imgStars[i].sprite = GetStarSprite((NetMessage.eOVERFLOW_STAT_GRADE)m_Item.m_Trancsend.m_bytTranscendStat[i]);
			}
			else
			{
				// Blank mode swaps the sprite but does not change the star's active state.
				if (IsShowBlank)
				{
					m_imgStars[i].sprite = GetStarSprite(eOVERFLOW_STAT_GRADE.OVERFLOW_STAT_GRADE_NONE);
				}
				else
				{
					m_imgStars[i].gameObject.SetActive(false);
				}
			}
		}

		if(!IsShowBlank)
		{
			SetStarAlignment();
		}
	}

	public void SetGrade(InvenEquipmentItem item, eOVERFLOW_GRADE step, bool IsShowBlank = false)
	{
        if (item == null)
            return;

		m_Item = item;

		for (int i = 0; i < 5; i ++)
		{
			// step further caps the count: step 2 on a grade-4 item shows at most stars 0 and 1.
			if (i < (int)step && i < m_Item.m_Trancsend.m_bytTranscendGrade && m_Item.m_Trancsend.m_bytTranscendStat[i] > 0)
			{
				m_imgStars[i].gameObject.SetActive(true);
				m_imgStars[i].sprite = GetStarSprite((NetMessage.eOVERFLOW_STAT_GRADE)m_Item.m_Trancsend.m_bytTranscendStat[i]);
			}
			else
			{
				if (IsShowBlank)
				{
					m_imgStars[i].sprite = GetStarSprite(eOVERFLOW_STAT_GRADE.OVERFLOW_STAT_GRADE_NONE);
				}
				else
				{
					m_imgStars[i].gameObject.SetActive(false);
				}
			}
		}

		if(!IsShowBlank)
		{
			SetStarAlignment();
		}
	}

	/// <summary>
	/// starGrade is read only for i below starCnt, so it needs at least that many entries, up to
	/// five.
	/// </summary>
	public void SetGrade(NetMessage.eITEM_TYPE itemType, NetMessage.eITEM_RANK itemRank, int starCnt, byte[] starGrade, bool IsShowBlank = false)
	{
		for (int i = 0; i < 5; i ++)
		{
			if (i < starCnt && starGrade[i] > 0)
			{
				m_imgStars[i].gameObject.SetActive(true);
				m_imgStars[i].sprite = GetStarSprite(itemType, itemRank, (NetMessage.eOVERFLOW_STAT_GRADE)starGrade[i]);
			}
			else
			{
				if (IsShowBlank)
				{
					m_imgStars[i].sprite = GetStarSprite(itemType, itemRank, eOVERFLOW_STAT_GRADE.OVERFLOW_STAT_GRADE_NONE);
				}
				else
				{
					m_imgStars[i].gameObject.SetActive(false);
				}
			}
		}

		if(!IsShowBlank)
		{
			SetStarAlignment();
		}
	}

	public void SetStarAlignment()
	{
		// Both groups are re-read from this GameObject, replacing any assigned in the inspector; a
		// missing group stays null and is skipped.
		m_HorizontalLayoutGroup = this.gameObject.GetComponent<HorizontalLayoutGroup>();
		m_VerticalLayoutGroup = this.gameObject.GetComponent<VerticalLayoutGroup>();

		if (m_HorizontalLayoutGroup != null)
		{
			TextAnchor	textAnchor = TextAnchor.MiddleCenter;

			RectTransform rectTransform = this.gameObject.GetComponent<RectTransform>();

			// Left-anchored stars align left, right-anchored stars align right, and anything else
			// is centred.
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

	public void SetEffect(int idx)
	{
		foreach(GameObject tObj in m_objEffects)
		{
			tObj.SetActive(false);
		}

		// idx is one-based: 1 lights m_objEffects[0], and zero or below leaves all effects off.
		if (idx <= 0 || idx > 6)
			return;

		if(m_objEffects[idx-1] != null)
		{
			m_objEffects[idx-1].SetActive(true);
		}
	}

	public Sprite GetStarSprite(NetMessage.eOVERFLOW_STAT_GRADE grade)
	{
		// Uses m_Item, so one of the item overloads of SetGrade must have run first; when there is
		// no stat info, the blank star sprite is returned.
		OverflowStatInfo stat = Singleton<EnchantManager>.Instance.GetStatInfo(m_Item.m_ItemType, m_Item.m_Item.m_eItemGrade, grade);

		if (stat != null)
		{
			return UIManager.GetSprite("Transcend/" + stat.m_strStarImage);
		}
		return UIManager.GetSprite("ItemInfo/ios_item_info_blank");
	}

	public Sprite GetStarSprite(NetMessage.eITEM_TYPE type, NetMessage.eITEM_RANK rank, NetMessage.eOVERFLOW_STAT_GRADE grade)
	{
		OverflowStatInfo stat = Singleton<EnchantManager>.Instance.GetStatInfo(type, rank, grade);

		if (stat != null)
		{
			return UIManager.GetSprite("Transcend/" + stat.m_strStarImage);
		}
		return UIManager.GetSprite("ItemInfo/ios_item_info_blank");
	}

}
