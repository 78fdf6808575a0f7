/*
 * Animates an enchant experience bar from the main item's stored experience toward that plus the
 * experience of the materials currently added. SetMainItem reads level and experience from
 * EnchantManager's main item and resets all counters. AddItem and RemoveItem move the target
 * m_iAddedEXP. Each Update frame moves m_iTotalUpdateEXP a step toward that target, raising or
 * lowering the projected level as level thresholds are crossed, and parks any experience past the
 * maximum level in m_iOverFlowEXP. IsUpdateFinish reports when the animation has caught up with
 * the target.
 */
using UnityEngine;
using UnityEngine.UI;
using System;

/// <summary>
/// 강화 슬라이더 클래스
/// 강화탭 - 강화슬라이더 스크립트
/// </summary>

public class UI_EnchantSlider : MonoBehaviour
{
	private int m_iCurrLv;		// 현재 레벨
	private int m_iAddedLv;     // 증가된 레벨

	public int m_iAddEXP;		// 추가된 경험치
	private int m_iAddedEXP;

	public int m_iCurrEXP; // 현재 경험치
	private int m_iShowCurrEXP;
	/// <summary>
	/// m_iUpdateEXP is the animated gain within the level shown, while m_iTotalUpdateEXP is all of
	/// m_iAddedEXP animated so far, across level-ups and overflow.
	/// </summary>
	private int m_iUpdateEXP;
	private int m_iTotalUpdateEXP;
	private EnchantBaseInfo m_BaseInfo; // 강화 기본 아이템 정보

	public UIText m_txtCurrLv;		// 현재 레벨 표시 텍스트
	public UIText m_txtEXP;			// 경험치 표시 텍스트
	public Slider m_slideEXP;		// 현재 슬라이드
	public Slider m_CurrentSliderEXP;   // 현재값
	public Image m_imgFill;			// 이미지 슬라이더

	/// <summary>
	/// Added experience past the maximum level, held aside so that removals take it back first.
	/// </summary>
	public int m_iOverFlowEXP;
	/// <summary>
	/// Divisors for each frame's step: GAP_SLIDE_TERM 2 halves the remaining distance, and
	/// MIN_SLIDE_TERM 1 reaches a level threshold in one step.
	/// </summary>
	public int GAP_SLIDE_TERM = 2;	// 갭 슬라이드 간격
	public int MIN_SLIDE_TERM = 1;  // 최소 간격

	// 추가된 레벨
	public int AddedLv
	{
		get { return this.m_iAddedLv; }
	}

	// Use this for initialization
	void Start()
	{
	}

	public void SetMainItem()
	{
		if (Singleton<EnchantManager>.Instance.MainItem == null)
		{
			return;
		}
		if (Singleton<EnchantManager>.Instance.IsOldTypeMainItem() == true)
		{
			return;
		}

		this.m_iAddedEXP = 0;
		this.m_iAddedLv = 0;
		this.m_iTotalUpdateEXP = 0;
		this.m_iUpdateEXP = 0;
		this.m_iOverFlowEXP = 0;

		this.m_iCurrEXP = Singleton<EnchantManager>.Instance.MainItem.m_EquipInven.enchantInfo.enchantExp;
		this.m_iCurrLv = Singleton<EnchantManager>.Instance.MainItem.m_EquipInven.enchantInfo.enchantLevel;
		this.m_txtCurrLv.text = string.Format("{0}/{1}", this.m_iCurrLv, Singleton<EnchantManager>.Instance.MainItem.m_EquipInven.enchantInfo.enchantLevelMax);

		if (Singleton<EnchantManager>.Instance.IsMAXEnchantLV(this.m_iCurrLv) == false)
		{
			this.m_BaseInfo = Singleton<EnchantManager>.Instance.GetBaseItemInfo(Singleton<EnchantManager>.Instance.MainItem.m_Item.m_eItemType,
																				Singleton<EnchantManager>.Instance.MainItem.m_Item.m_eItemGrade,
																				Singleton<EnchantManager>.Instance.MainItem.m_EquipInven.enchantInfo.enchantLevel + this.m_iAddedLv);
			if (m_BaseInfo == null)
			{
				return;
			}
			// Slider values are percentages: 40 of 100 needed gives 40.
			this.m_slideEXP.value = ((float)this.m_iCurrEXP / (float)this.m_BaseInfo.NeedEnchantEXP) * 100;
			this.m_CurrentSliderEXP.value = ((float)this.m_iCurrEXP / (float)this.m_BaseInfo.NeedEnchantEXP) * 100;
		}
		else
		{
			this.m_slideEXP.value = 100;
			this.m_CurrentSliderEXP.value = 100;
			this.m_txtEXP.text = string.Format("MAX");
		}
	}

	// Update is called once per frame
	void Update()
	{
		if (this.gameObject.activeSelf == false)
		{
			return;
		}

		if (Singleton<EnchantManager>.Instance.MainItem == null || m_BaseInfo == null)
		{
			return;
		}

		if (Singleton<EnchantManager>.Instance.IsOldTypeMainItem() == true)
		{
			return;
		}
		// Nothing animates once the item itself is at its maximum level.
		if (this.m_iCurrLv >= Singleton<EnchantManager>.Instance.MainItem.m_EquipInven.enchantInfo.enchantLevelMax)
		{
			return;
		}
		int MAX_ENCHANT_LEVEL = Singleton<EnchantManager>.Instance.MainItem.m_EquipInven.enchantInfo.enchantLevelMax;
		EnchantBaseInfo BaseInfo = Singleton<EnchantManager>.Instance.GetBaseItemInfo(Singleton<EnchantManager>.Instance.MainItem.m_Item.m_eItemType,
																					  Singleton<EnchantManager>.Instance.MainItem.m_Item.m_eItemGrade,
																					  Singleton<EnchantManager>.Instance.MainItem.m_EquipInven.enchantInfo.enchantLevel + this.m_iAddedLv);
		// At the projected maximum, the requirement comes from the level just below it.
		if (Singleton<EnchantManager>.Instance.IsMAXEnchantLV(this.m_iCurrLv + this.m_iAddedLv) == true)
		{
			BaseInfo = Singleton<EnchantManager>.Instance.GetBaseItemInfo(Singleton<EnchantManager>.Instance.MainItem.m_Item.m_eItemType,
																		  Singleton<EnchantManager>.Instance.MainItem.m_Item.m_eItemGrade,
																		  MAX_ENCHANT_LEVEL - 1);
		}
		else
		{
			BaseInfo = Singleton<EnchantManager>.Instance.GetBaseItemInfo(Singleton<EnchantManager>.Instance.MainItem.m_Item.m_eItemType,
																		  Singleton<EnchantManager>.Instance.MainItem.m_Item.m_eItemGrade,
																		  Singleton<EnchantManager>.Instance.MainItem.m_EquipInven.enchantInfo.enchantLevel + this.m_iAddedLv);
		}

		this.m_txtCurrLv.text = string.Format("{0}/{1}", this.m_iCurrLv, Singleton<EnchantManager>.Instance.MainItem.m_EquipInven.enchantInfo.enchantLevelMax);
		// At the projected maximum, new target experience goes straight to overflow without
		// animating.
		if (this.m_iTotalUpdateEXP < this.m_iAddedEXP && Singleton<EnchantManager>.Instance.IsMAXEnchantLV(this.m_iCurrLv + this.m_iAddedLv) == true)
		{
			this.m_iOverFlowEXP += this.m_iAddedEXP - this.m_iTotalUpdateEXP;
			this.m_iTotalUpdateEXP = this.m_iAddedEXP;
		}
		else if (this.m_iTotalUpdateEXP < this.m_iAddedEXP)
		{
			// 슬라이드 양을 조정한다.
			int iEXPGap = 0;
			// The step is the distance to the level threshold when that is nearer than the target,
			// else half the remaining target. Example: need 100, current 40, target 200: one frame
			// adds 60 to fill the bar, the next sees a zero gap and levels up, then with need 150
			// the remaining 140 moves 70, 35, 17 and so on.
			if (Math.Abs(BaseInfo.NeedEnchantEXP - (this.m_iCurrEXP + this.m_iUpdateEXP)) < Math.Abs(m_iAddedEXP - m_iTotalUpdateEXP))
			{
				iEXPGap = Math.Abs(BaseInfo.NeedEnchantEXP - (this.m_iCurrEXP + this.m_iUpdateEXP)) / this.MIN_SLIDE_TERM;
			}
			else
			{
				iEXPGap = Math.Abs(this.m_iAddedEXP - this.m_iTotalUpdateEXP) / this.GAP_SLIDE_TERM;
			}
			if (iEXPGap <= this.m_iAddedEXP - this.m_iTotalUpdateEXP)
			{
				if (iEXPGap > 0)
				{
					this.m_iTotalUpdateEXP += iEXPGap;
					this.m_iUpdateEXP += iEXPGap;
				}
				else
				{
					// A zero step means the threshold was just reached or fewer points remain than
					// GAP_SLIDE_TERM, so the exact remainder is added and a level-up can fire.
					int iShowGap = 0;
					if (Math.Abs(BaseInfo.NeedEnchantEXP - (this.m_iCurrEXP + this.m_iUpdateEXP)) < Math.Abs(m_iAddedEXP - m_iTotalUpdateEXP))
					{
						iShowGap = Math.Abs(BaseInfo.NeedEnchantEXP - (this.m_iCurrEXP + this.m_iUpdateEXP));
					}
					else
					{
						iShowGap = Math.Abs(this.m_iAddedEXP - this.m_iTotalUpdateEXP);
					}

					this.m_iTotalUpdateEXP += iShowGap;
					this.m_iUpdateEXP += iShowGap;
					// 업뎃된 경험치가 오를수 있는 경험치 이상일경우
					if (BaseInfo.NeedEnchantEXP <= this.m_iCurrEXP + this.m_iUpdateEXP)
					{
						// A level-up switches the requirement to the next level; reaching the
						// maximum sends all remaining target experience to overflow.
						this.m_iAddedLv++;
						if (Singleton<EnchantManager>.Instance.IsMAXEnchantLV(this.m_iCurrLv + this.m_iAddedLv) == true)
						{
							BaseInfo = Singleton<EnchantManager>.Instance.GetBaseItemInfo(Singleton<EnchantManager>.Instance.MainItem.m_Item.m_eItemType,
																						  Singleton<EnchantManager>.Instance.MainItem.m_Item.m_eItemGrade,
																						  MAX_ENCHANT_LEVEL - 1);
							this.m_iOverFlowEXP = this.m_iAddedEXP - this.m_iTotalUpdateEXP;
							this.m_iTotalUpdateEXP = this.m_iAddedEXP;
						}
						else
						{
							BaseInfo = Singleton<EnchantManager>.Instance.GetBaseItemInfo(	Singleton<EnchantManager>.Instance.MainItem.m_Item.m_eItemType,
																							Singleton<EnchantManager>.Instance.MainItem.m_Item.m_eItemGrade,
																							Singleton<EnchantManager>.Instance.MainItem.m_EquipInven.enchantInfo.enchantLevel + this.m_iAddedLv);
						}
						// 업데이트 경험치과 경험치 초기화
						this.m_iUpdateEXP = 0;
						// The item's stored experience therefore counts only toward its first
						// projected level.
						this.m_iCurrEXP = 0;
					}
				}
			}
		}
		else if (this.m_iTotalUpdateEXP > this.m_iAddedEXP)
		{
			// Excess is how far the animation overshoots the lowered target after RemoveItem.
			int iTempTotalUpdate = this.m_iTotalUpdateEXP - this.m_iAddedEXP;
			if (Singleton<EnchantManager>.Instance.IsMAXEnchantLV(this.m_iCurrLv + this.m_iAddedLv) == true)
			{
				// At the projected maximum, overflow is given back first; if it covers the excess,
				// total lands on the target and the steps below remove nothing.
				if (iTempTotalUpdate <= this.m_iOverFlowEXP)
				{
					this.m_iOverFlowEXP -= iTempTotalUpdate;
					this.m_iTotalUpdateEXP -= iTempTotalUpdate;
				}
				else
				{
					this.m_iTotalUpdateEXP -= this.m_iOverFlowEXP;
				}
			}

			// Step down by the whole in-level gain when the total covers it, else by half of it.
			int iEXPGap = this.m_iUpdateEXP / this.GAP_SLIDE_TERM;
			if (this.m_iTotalUpdateEXP >= this.m_iUpdateEXP)
			{
				iEXPGap = this.m_iUpdateEXP / this.MIN_SLIDE_TERM;
			}
			else
			{
				iEXPGap = this.m_iUpdateEXP / this.GAP_SLIDE_TERM;
			}
			// 슬라이더양을 조정한다.
			if (iEXPGap < this.m_iTotalUpdateEXP - this.m_iAddedEXP)
			{
				if (iEXPGap > 0)
				{
					this.m_iTotalUpdateEXP -= iEXPGap;
					this.m_iUpdateEXP -= iEXPGap;
				}
				else
				{
					// With no in-level gain left, step back one projected level and show it as a
					// full bar; at the starting level the gain stays 0.
					this.m_iTotalUpdateEXP -= this.m_iUpdateEXP;
					if (this.m_iAddedLv > 0)
					{
						this.m_iAddedLv--;
						if (Singleton<EnchantManager>.Instance.IsMAXEnchantLV(this.m_iCurrLv + this.m_iAddedLv) == true)
						{
							BaseInfo = Singleton<EnchantManager>.Instance.GetBaseItemInfo(Singleton<EnchantManager>.Instance.MainItem.m_Item.m_eItemType,
																						  Singleton<EnchantManager>.Instance.MainItem.m_Item.m_eItemGrade,
																						  MAX_ENCHANT_LEVEL - 1);
						}
						else
						{
							BaseInfo = Singleton<EnchantManager>.Instance.GetBaseItemInfo(	Singleton<EnchantManager>.Instance.MainItem.m_Item.m_eItemType,
																							Singleton<EnchantManager>.Instance.MainItem.m_Item.m_eItemGrade,
																							Singleton<EnchantManager>.Instance.MainItem.m_EquipInven.enchantInfo.enchantLevel + this.m_iAddedLv);
						}
						this.m_iUpdateEXP = BaseInfo.NeedEnchantEXP;
					}
					else
					{
						this.m_iUpdateEXP = 0;
					}
				}
			}
			else
			{
				// A step that would pass the target removes exactly the excess instead.
				this.m_iUpdateEXP -= this.m_iTotalUpdateEXP - this.m_iAddedEXP;
				this.m_iTotalUpdateEXP -= this.m_iTotalUpdateEXP - this.m_iAddedEXP;
			}
		}

		// The original-progress slider is hidden while the bar shows a gained level.
		if (this.m_iAddedLv > 0)
		{
			this.m_txtCurrLv.text = string.Format("<color=#5ed3ff>{0}</color>/<color=#cce567>{1}</color>", this.m_iCurrLv + this.m_iAddedLv, Singleton<EnchantManager>.Instance.MainItem.m_EquipInven.enchantInfo.enchantLevelMax);
			this.m_CurrentSliderEXP.gameObject.SetActive(false);
		}
		else
		{
			this.m_CurrentSliderEXP.gameObject.SetActive(true);
		}
		if (Singleton<EnchantManager>.Instance.IsMAXEnchantLV(this.m_iCurrLv + this.m_iAddedLv) == true)
		{
			this.m_CurrentSliderEXP.gameObject.SetActive(false);
			this.m_txtEXP.text = string.Format("MAX");
			this.m_slideEXP.value = 100;
			return;
		}
		// Shown experience is the starting experience plus the animated gain in the displayed
		// level.
		this.m_txtEXP.text = string.Format("<color=#5ed3ff>{0}</color>/<color=#cce567>{1}</color>", this.m_iUpdateEXP + this.m_iCurrEXP, BaseInfo.NeedEnchantEXP);
		this.m_slideEXP.value = (((float)this.m_iUpdateEXP + (float)this.m_iCurrEXP) / BaseInfo.NeedEnchantEXP) * 100;
	}

	public bool IsUpdateFinish()
	{
		return this.m_iTotalUpdateEXP == this.m_iAddedEXP;
	}

	public void AddItem(int AddEXP)
	{
		// Material added while the item is at its maximum level is ignored; a main item must be
		// set.
		if (this.m_iCurrLv >= Singleton<EnchantManager>.Instance.MainItem.m_EquipInven.enchantInfo.enchantLevelMax)
		{
			return;
		}
		this.m_iAddedEXP += AddEXP;
	}

	public void RemoveItem(int AddEXP)
	{
		// A removal larger than the target is ignored, leaving the target unchanged.
		if ((this.m_iAddedEXP - AddEXP) < 0)
		{
			return;
		}
		this.m_iAddedEXP -= AddEXP;
	}
}
