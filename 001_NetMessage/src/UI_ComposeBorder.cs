/*
 * Drives the item-compose screen: a board with one main-item slot, one material slot and a strip
 * of two compose buttons, NORMAL and VIP. The board's Refresh copies the chosen items from the
 * EnchantManager singleton into the slots. When a main item and enough materials are set, it also
 * fills the manager's CurrentComposePrice and CurrentComposeRate tables, keyed by compose type;
 * otherwise it empties them. The draw methods read those tables, using the board's CurrentTap or a
 * button's own type as the key, so prices, rates and grade icons only appear after a Refresh. The
 * remove buttons on both slots change the manager's selection and then refresh the active left
 * board. The compose buttons request a compose, set which tab is selected and set CurrentTap.
 */
using System.Collections.Generic;
using System;
using UnityEngine;
using NetMessage;
using gs;

/// <summary>
/// The main slot and the button strip are created with this board as parent but are not kept in
/// fields; only the material slot is stored, in m_MaterialItemUI, so Refresh can reach it.
/// </summary>
public class UI_ComposeBorder : UI_EnchantBaseBoard
{
	/// <summary>
	/// Holds the default enum value until ToggleBtnClick sets it; Draw and the material slot use it
	/// as the key into the compose tables.
	/// </summary>
	private EnchantManager.eComposeType m_CurrentTap;
	private string m_strMaterial = string.Empty;
	private TexInfo m_BottomBG;
	private TexInfo m_HelpBG;
	private string m_strSuccess;
	private TexInfo m_ComposeArrowNone;
	private TexInfo m_ComposeArrowOn;

	public UI_ComposeBorder(GuiControl parent) : base(parent)
	{
		new UI_ComposeMainItem(this, TextureMgr.AlignOPT.LEFT_TOP, 5f, 10f);

		// Only one material slot is added, in line with MAX_MATERIAL_COUNT of 1, and Refresh pairs
		// slot i with MaterialItems[i].
		m_MaterialItemUI.Add(new UI_ComposeMaterialItem(this, TextureMgr.AlignOPT.RIGHT_TOP, 5f, 10f));

		new UI_ComposeBorderBtns(this, TextureMgr.AlignOPT.RIGHT_TOP, -90f, 345f, 640f, 200f, 640f);

		m_BottomBG = TaiManager.Instance.GetInfo("ios_combine_info_bg");
		m_HelpBG = TaiManager.Instance.GetInfo("ios_img_record_list_info");

		m_strMaterial = Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_2168", false);
		m_strSuccess = Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_1202", false);

		m_ComposeArrowNone = TaiManager.Instance.GetInfo("ios_compose_result_arrow");
		m_ComposeArrowOn = TaiManager.Instance.GetInfo("ios_compose_result_arrow_on");
	}

	#region Logic 함수
	/// <summary>
	/// With a limit of 1, Refresh builds the compose tables as soon as one material is chosen
	/// alongside a main item.
	/// </summary>
	public override int MAX_MATERIAL_COUNT
	{
		get
		{
			return 1;
		}
	}

	public EnchantManager.eComposeType CurrentTap
	{
		get
		{
			return m_CurrentTap;
		}
		set
		{
			m_CurrentTap = value;
		}
	}

	/// <summary>
	/// Runs the base refresh, then assigns material slots, then rebuilds or clears the compose
	/// tables that Draw and the buttons read.
	/// </summary>
	public override void Refresh()
	{
		base.Refresh();

		for (int i = 0; i < m_MaterialItemUI.Count; ++i)
		{
			// The count is checked against the active left board's limit. If fewer materials are
			// chosen, every slot is cleared. Otherwise slot i gets MaterialItems[i]: with 1
			// material and a limit of 1, slot 0 shows MaterialItems[0].
			if (Singleton<EnchantManager>.Instance.MaterialItems.Count < UI_EnchantLeftBoarder.m_CurrentGui.MAX_MATERIAL_COUNT)
			{
				m_MaterialItemUI[i].m_Inven = null;
			}
			else
			{
				m_MaterialItemUI[i].m_Inven = Singleton<EnchantManager>.Instance.MaterialItems[i];
			}
        }

		// The same condition guards onTap_1. Both tables are cleared before the Adds, so each
		// compose type has a single entry after every rebuild.
		if (Singleton<EnchantManager>.Instance.MainItem != null && Singleton<EnchantManager>.Instance.MaterialItems.Count >= this.MAX_MATERIAL_COUNT)
		{
			Singleton<EnchantManager>.Instance.CurrentComposePrice.Clear();
			Singleton<EnchantManager>.Instance.CurrentComposeRate.Clear();

			// Price is looked up by main item type and the first material's rank; the gold lookup
			// is stored under NORMAL and the cash lookup under VIP.
			ComposePrice dPrice = Singleton<EnchantManager>.Instance.GetComposePrice(Singleton<EnchantManager>.Instance.MainItem.m_ItemType, (NetMessage.eITEM_RANK)Singleton<EnchantManager>.Instance.MaterialItems[0].m_EquipInven.itemRank, NetMessage.eMONEY_TYPE.eMONEY_TYPE_GOLD);
			Singleton<EnchantManager>.Instance.CurrentComposePrice.Add(EnchantManager.eComposeType.NORMAL, dPrice);
			
			dPrice = Singleton<EnchantManager>.Instance.GetComposePrice(Singleton<EnchantManager>.Instance.MainItem.m_ItemType, (NetMessage.eITEM_RANK)Singleton<EnchantManager>.Instance.MaterialItems[0].m_EquipInven.itemRank, NetMessage.eMONEY_TYPE.eMONEY_TYPE_CASH);
			Singleton<EnchantManager>.Instance.CurrentComposePrice.Add(EnchantManager.eComposeType.VIP, dPrice);

			// Rate uses the same type and rank plus the first material's enchant rank, again gold
			// for NORMAL and cash for VIP.
			ComposeRate dRate = Singleton<EnchantManager>.Instance.GetComposeRate(Singleton<EnchantManager>.Instance.MainItem.m_ItemType, (NetMessage.eITEM_RANK)Singleton<EnchantManager>.Instance.MaterialItems[0].m_EquipInven.itemRank, NetMessage.eMONEY_TYPE.eMONEY_TYPE_GOLD, Singleton<EnchantManager>.Instance.MaterialItems[0].m_EquipInven.enchantInfo.enchantRank);
			Singleton<EnchantManager>.Instance.CurrentComposeRate.Add(EnchantManager.eComposeType.NORMAL, dRate);

			dRate = Singleton<EnchantManager>.Instance.GetComposeRate(Singleton<EnchantManager>.Instance.MainItem.m_ItemType, (NetMessage.eITEM_RANK)Singleton<EnchantManager>.Instance.MaterialItems[0].m_EquipInven.itemRank, NetMessage.eMONEY_TYPE.eMONEY_TYPE_CASH, Singleton<EnchantManager>.Instance.MaterialItems[0].m_EquipInven.enchantInfo.enchantRank);
			Singleton<EnchantManager>.Instance.CurrentComposeRate.Add(EnchantManager.eComposeType.VIP, dRate);
		}
		else
		{
			// With no main item or too few materials, both tables end up empty, so Draw shows the
			// plain arrow and the buttons draw no price.
			Singleton<EnchantManager>.Instance.CurrentComposePrice.Clear();
			Singleton<EnchantManager>.Instance.CurrentComposeRate.Clear();
		}
	}

	public override void Show()
	{
		base.Show();
		Debug.Log("SHOW");
	}

	/// <summary>
	/// Coordinates are offsets from mRect's top-left, multiplied by SCALE. The rate text, help icon
	/// and lit arrow appear only when the rate table has an entry for the current tab.
	/// </summary>
	public override void Draw(Material mat)
	{
		base.Draw(mat);

		if (Singleton<EnchantManager>.Instance.CurrentComposeRate.ContainsKey(this.CurrentTap))
        {
			ComposeRate cRate = Singleton<EnchantManager>.Instance.CurrentComposeRate[this.CurrentTap];

			TextureMgr.Instance.DrawFont("font20", mRect.x + (300f * SCALE), mRect.y + (65f * SCALE), m_strSuccess, new Color(0f, 1f, 0.89f), TextureMgr.AlignOPT.CENTER_MID, 0, 0.9f);
			// mRate is a fraction turned into a truncated percent, for example 0.755 → 75.5 →
			// "75%"; it is not rounded.
			TextureMgr.Instance.DrawFont("font20", mRect.x + (300f * SCALE), mRect.y + (105f * SCALE), string.Format("{0}%", (int)(cRate.mRate * 100f)), new Color(0f, 1f, 0.89f), TextureMgr.AlignOPT.CENTER_MID, 0, 1.3f);

			TextureMgr.Instance.DrawInfo(m_HelpBG, new Vector2(mRect.x + (344f * SCALE), mRect.y + (52f * SCALE)), TextureMgr.AlignOPT.CENTER_MID);
			TextureMgr.Instance.DrawInfo(m_ComposeArrowOn, new Vector2(mRect.x + (300f * SCALE), mRect.y + (150f * SCALE)), TextureMgr.AlignOPT.CENTER_MID);
		}
		else
        {
			TextureMgr.Instance.DrawInfo(m_ComposeArrowNone, new Vector2(mRect.x + (300f * SCALE), mRect.y + (150f * SCALE)), TextureMgr.AlignOPT.CENTER_MID);
		}
        
		// The bottom background and the material caption are drawn in every state, after the
		// tab-dependent parts.
		TextureMgr.Instance.DrawInfo(m_BottomBG, new Vector2(mRect.center.x, mRect.yMax - (105f * SCALE)), TextureMgr.AlignOPT.CENTER_BOT);
		TextureMgr.Instance.DrawFont("font20", mRect.center.x, mRect.yMax - (135f * SCALE), m_strMaterial, Color.white, TextureMgr.AlignOPT.CENTER_MID, 0, 0.8f);
	}

	/// <summary>
	/// Taps on the rate area open the rate help page, but only while the compose tables would be
	/// filled. The tap is passed to the base handler in every case.
	/// </summary>
	public override bool onTap_1(Vector2 position)
	{
		if (Singleton<EnchantManager>.Instance.MainItem != null && Singleton<EnchantManager>.Instance.MaterialItems.Count >= this.MAX_MATERIAL_COUNT)
		{
			// The rect spans 236–366 by 40–125 in unscaled units, covering the rate text at x 300
			// and the help icon at 344,52 drawn in Draw.
			Rect rClickRect = new Rect(mRect.x + (236f * SCALE), mRect.y + (40f * SCALE), (130f * SCALE), (85f * SCALE));
			if (rClickRect.Contains(position))
			{
				new UI_ComposeRateHelpPage();
			}
		}
		
		return base.onTap_1(position);
	}

    public override void StartEffect()
    {
        base.StartEffect();
		// The effect is built with the manager's ComposeSuccess value, so the result must already
		// be stored there when the effect starts.
		new UI_ComposeEffect(Singleton<EnchantManager>.Instance.ComposeSuccess);
	}

	public override void EndEffect()
    {
		// The manager's compose update runs before the base EndEffect.
		Singleton<EnchantManager>.Instance.UpdateCompose();
		base.EndEffect();
	}
	#endregion
}

/// <summary>
/// Shows the chosen main item: icon, enchant level, grade, name, ability and first compose option,
/// plus a remove button and a countdown button for a time-limited option.
/// </summary>
public class UI_ComposeMainItem : GuiControl
{
	private TexInfo m_TexNoneBG;
	private TexInfo m_TexOnBG;
	private UI_SelectRevemoBtn mRemoveBtn;
	private UI_RecoveryBtn mRecoveryBtn;

	public UI_ComposeMainItem(GuiControl parent, TextureMgr.AlignOPT alignOpt, float marginx, float marginy)
	{
		m_TexNoneBG = TaiManager.Instance.GetInfo("ios_compose_result_box");
		m_TexOnBG = TaiManager.Instance.GetInfo("ios_compose_result_box_on");

		// The control's rect is sized from the empty box texture; the filled box is later drawn at
		// the same top-left.
		OriginalInfo rInfo = TextureMgr.AdjRect(parent, alignOpt, marginx, marginy, m_TexNoneBG.Width, m_TexNoneBG.Height);
		this.Init(parent, rInfo);

		mRemoveBtn = new UI_SelectRevemoBtn(this, "ios_compose_cancel", "ios_compose_cancel_on", TextureMgr.AlignOPT.RIGHT_TOP, 0f, 0f);
		mRemoveBtn.Hide();

		// Created with the current time and hidden; Refresh resets its time and shows it only for
		// a limited option that has not expired.
		mRecoveryBtn = new UI_RecoveryBtn(this, TextureMgr.AlignOPT.CENTER_BOT, 0f, 0f, Singleton<TimeManager>.Instance.GetCurrentTime());
		mRecoveryBtn.Hide();
	}

	/// <summary>
	/// The recovery button is hidden on every refresh and shown again only if the main item's first
	/// option maps to a compose option whose limitedTime is in the future.
	/// </summary>
	public override void Refresh()
	{
		base.Refresh();

		mRecoveryBtn.Hide();
		if (Singleton<EnchantManager>.Instance.MainItem != null)
		{
			// Reads option[0] without a bounds check, so a main item is expected to carry at least
			// one option.
			ComposeOptionList option = Singleton<EnchantManager>.Instance.GetComposeOption(Singleton<EnchantManager>.Instance.MainItem.m_ItemType, Singleton<EnchantManager>.Instance.MainItem.m_EquipInven.option[0].currentIndex);
			if (option != null)
			{
				DateTime dTime = Singleton<TimeManager>.Instance.SetTime(Singleton<EnchantManager>.Instance.MainItem.m_EquipInven.option[0].limitedTime);
				double dDelta = (dTime - Singleton<TimeManager>.Instance.GetCurrentTime()).TotalSeconds;
				// For example, limitedTime 30 seconds ahead gives dDelta 30 and the button shows;
				// an expiry now or in the past leaves it hidden.
				if (dDelta > 0)
				{
					mRecoveryBtn.ResetTime(dTime);
					mRecoveryBtn.Show();
				}
			}
		}
	}

	/// <summary>
	/// Visibility of the remove button is set on every frame from whether a main item exists, not
	/// only on Refresh.
	/// </summary>
	public override void Draw(Material mat)
	{
		base.Draw(mat);
		if (Singleton<EnchantManager>.Instance.MainItem != null)
		{
			TextureMgr.Instance.DrawInfo(m_TexOnBG, this.mRect.x, this.mRect.y, new Vector2(1f, 1f), Color.white, TextureMgr.AlignOPT.LEFT_TOP);
			
			string strItemName = gsString.GetItemTextureName(Singleton<EnchantManager>.Instance.MainItem.m_iItemID);
			TexInfo tTextureInfo = TaiManager.Instance.GetInfo(strItemName);
			TextureMgr.Instance.DrawInfo(tTextureInfo, this.mRect.center.x, this.mRect.y + (55f * SCALE), new Vector2(1f, 1f), Color.white, TextureMgr.AlignOPT.CENTER_MID);
			
			byte byEnchantRank = Singleton<EnchantManager>.Instance.MainItem.m_EquipInven.enchantInfo.enchantRank;
			// Rank 0 draws no label; rank 3 draws "+3".
			if (byEnchantRank > 0)
			{
				string strEnchant = string.Concat("+", byEnchantRank.ToString());
				TextureMgr.Instance.DrawFont("font28ItemGrade", mRect.center.x + (55 * SCALE), mRect.y + (18 * SCALE), strEnchant, Color.white, TextureMgr.AlignOPT.RIGHT_TOP);
			}

			TextureMgr.Instance.DrawItemGrade(mRect.x + (70 * SCALE), mRect.y + (95 * SCALE), (eITEM_RANK)Singleton<EnchantManager>.Instance.MainItem.m_EquipInven.itemRank);

			// The localized name is shortened to fit 180 scaled units before drawing.
			string text = CUtil.Instance.StringReduece("font20", Singleton<LocalizedMgr>.Instance.GetLocalText(Singleton<EnchantManager>.Instance.MainItem.m_Item.m_strName, false), 180 * SCALE);
			TextureMgr.Instance.DrawFont("font20", mRect.center.x, mRect.y + (140 * SCALE), text, Color.white, TextureMgr.AlignOPT.CENTER_MID);

			TextureMgr.Instance.DrawAbility(mRect.x + (10 * SCALE), mRect.y + (160 * SCALE), Singleton<EnchantManager>.Instance.MainItem.GetAbility(), Color.black);

			ComposeOptionList option = Singleton<EnchantManager>.Instance.GetComposeOption(Singleton<EnchantManager>.Instance.MainItem.m_ItemType, Singleton<EnchantManager>.Instance.MainItem.m_EquipInven.option[0].currentIndex);
			if (option != null)
			{
				string optionText = CUtil.Instance.StringReduece("font20", Singleton<LocalizedMgr>.Instance.GetLocalText(option.mTitleKey, false), 170 * SCALE);
				// DrawFont returns the text rect; the grade icon is centered 20 scaled units left
				// of the text's left edge, on the text's vertical center.
				Rect rTextRect = TextureMgr.Instance.DrawFont("font20", mRect.center.x + (20 * SCALE), mRect.y + (202 * SCALE), optionText, Color.white, TextureMgr.AlignOPT.CENTER_MID);
				TextureMgr.Instance.DrawInfo(EnchantManager.GetGradeTex((EnchantManager.eComposeOptionGrade)option.mOptionGrade), rTextRect.x - 20 * SCALE, rTextRect.center.y, new Vector2(1f, 1f), Color.white, TextureMgr.AlignOPT.CENTER_MID);
			}

			mRemoveBtn.Show();
		}
		else
		{
			TextureMgr.Instance.DrawInfo(m_TexNoneBG, this.mRect.x, this.mRect.y, new Vector2(1f, 1f), Color.white, TextureMgr.AlignOPT.LEFT_TOP);
			mRemoveBtn.Hide();
		}
	}

	/// <summary>
	/// Removing the main item also clears every material. The following Refresh of the active board
	/// then empties the compose tables when that board is the compose board, since MainItem is
	/// null.
	/// </summary>
	protected override void RunEvent(GuiControl sender, string args)
	{
		if (args.CompareTo("Remove") == 0)
		{
			Singleton<EnchantManager>.Instance.MainItem = null;
			Singleton<EnchantManager>.Instance.MaterialItems.Clear();
			
			UI_EnchantLeftBoarder.m_CurrentGui.Refresh();
		}
	}
}

/// <summary>
/// After the base click handling it raises the "Remove" string, the same string both slot classes
/// compare against in their RunEvent overrides.
/// </summary>
public class UI_SelectRevemoBtn : Gui2ImgBtn
{
	public UI_SelectRevemoBtn(GuiControl parent, string imgName, string downName, TextureMgr.AlignOPT alignOpt, float marginx, float marginy)
	: base(parent, imgName, downName, alignOpt, marginx, marginy, ConstEHeader.EHTYPE.EH150)
	{
		this.mDisableImageName = TaiManager.Instance.GetInfo("ios_enchant_start_btn");
	}

	public override void ClickAction()
	{
		base.ClickAction();
		RunEvent(this, "Remove");
	}
}

public class UI_ComposeMaterialItem : UI_EnchantMaterialItemUI
{
	private TexInfo m_TexNoneBG;
	private TexInfo m_TexOnBG;
	private TexInfo m_TexHelpBG;

	private UI_SelectRevemoBtn mRemoveBtn;

	/// <summary>
	/// Set only in Refresh; Draw reads m_Border.CurrentTap whenever m_Inven is set, so Refresh must
	/// run before a filled slot is drawn.
	/// </summary>
	private UI_ComposeBorder m_Border;
	private string m_strSelectMaterial = string.Empty;
	private string m_strOptionGrade = string.Empty;

	public UI_ComposeMaterialItem(GuiControl parent, TextureMgr.AlignOPT alignOpt, float marginx, float marginy)
	{
		m_TexNoneBG = TaiManager.Instance.GetInfo("ios_compose_box");
		m_TexOnBG = TaiManager.Instance.GetInfo("ios_compose_box_on");
		m_TexHelpBG = TaiManager.Instance.GetInfo("ios_img_record_list_info");

		OriginalInfo rInfo = TextureMgr.AdjRect(parent, alignOpt, marginx, marginy, m_TexNoneBG.Width, m_TexNoneBG.Height);
		this.Init(parent, rInfo);

		mRemoveBtn = new UI_SelectRevemoBtn(this, "ios_compose_cancel", "ios_compose_cancel_on", TextureMgr.AlignOPT.RIGHT_TOP, 0f, 0f);
		mRemoveBtn.Hide();

		m_strSelectMaterial = Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_1173", false);
		m_strOptionGrade = Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_1185", false);
	}
	#region Logic 함수
	public override void Refresh()
	{
		base.Refresh();
		// Looks up the compose board on each refresh, so the slot always keys into the tables by
		// that board's selected tab.
		m_Border = UI_EnchantLeftBoarder.GetBorder<UI_ComposeBorder>();
	}

	public override void Draw(Material mat)
	{
		base.Draw(mat);
		// m_Inven is assigned by the board's Refresh; null means no material is chosen and the
		// empty box with its prompt is drawn.
		if (m_Inven != null)
		{
			TextureMgr.Instance.DrawInfo(m_TexOnBG, this.mRect.xMax, this.mRect.y, new Vector2(1f, 1f), Color.white, TextureMgr.AlignOPT.RIGHT_TOP);
			
			mRemoveBtn.Show();

			string strItemName = gsString.GetItemTextureName(m_Inven.m_iItemID);
			TexInfo tTextureInfo = TaiManager.Instance.GetInfo(strItemName);
			TextureMgr.Instance.DrawInfo(tTextureInfo, this.mRect.center.x, this.mRect.y + (55f * SCALE), new Vector2(1f, 1f), Color.white, TextureMgr.AlignOPT.CENTER_MID);

			TextureMgr.Instance.DrawItemGrade(mRect.x + (48 * SCALE), mRect.y + (100 * SCALE), (eITEM_RANK)m_Inven.m_EquipInven.itemRank);
			
			TextureMgr.Instance.DrawFont("font20", mRect.center.x, mRect.y + (135f * SCALE), this.m_strOptionGrade, new Color(0f, 1f, 0.89f), TextureMgr.AlignOPT.CENTER_TOP);
			TextureMgr.Instance.DrawInfo(this.m_TexHelpBG, mRect.x + (165f * SCALE), mRect.y + (180f * SCALE), new Vector2(1f, 1f), Color.white, TextureMgr.AlignOPT.CENTER_MID);

			// Grade icons come from the price entry of the board's selected tab and are drawn only
			// while that entry exists.
			if (Singleton<EnchantManager>.Instance.CurrentComposePrice.ContainsKey(m_Border.CurrentTap))
            {
				ComposePrice dPrice = Singleton<EnchantManager>.Instance.CurrentComposePrice[m_Border.CurrentTap];
				DrawOptionGrade(dPrice);
			}
		}
		else
		{
			TextureMgr.Instance.DrawInfo(m_TexNoneBG, this.mRect.xMax, this.mRect.y, new Vector2(1f, 1f), Color.white, TextureMgr.AlignOPT.RIGHT_TOP);
			TextureMgr.Instance.DrawFont("font20", mRect.center.x, mRect.y + (195f * SCALE), m_strSelectMaterial, new Color(1f, 0.92f, 0.7f), TextureMgr.AlignOPT.CENTER_TOP, 0, 0.8f);
			mRemoveBtn.Hide();
		}
	}

	/// <summary>
	/// Opens the compose-type help page when a material is present and the tap falls in a strip 160
	/// below the slot top, as wide as the slot and 300 tall. The tap then goes on to the base
	/// handler either way.
	/// </summary>
	public override bool onTap_1(Vector2 position)
	{
		Rect rClickRect = new Rect(mRect.x, mRect.y + 160f, mRect.width, 300f);
		if (m_Inven != null && rClickRect.Contains(position))
		{
			new UI_ComposeTypeHelpPage();
		}

		return base.onTap_1(position);
	}

	/// <summary>
	/// Draws an icon for each grade whose rate is above zero: SS and S on the upper row, A, B and C
	/// on the lower row. For example, rates of SS 0, S 0.1, A 0.4, B 0.5, C 0 draw only S, A and B.
	/// </summary>
	public void DrawOptionGrade(ComposePrice price)
	{
		if (price.mGradeRate[EnchantManager.eComposeOptionGrade.SS_RANK] > 0f)
		{
			TextureMgr.Instance.DrawInfo(EnchantManager.GetGradeTex(EnchantManager.eComposeOptionGrade.SS_RANK), mRect.x + (73 * SCALE), mRect.y + (188 * SCALE), TextureMgr.AlignOPT.CENTER_MID);
		}

		if (price.mGradeRate[EnchantManager.eComposeOptionGrade.S_RANK] > 0f)
		{
			TextureMgr.Instance.DrawInfo(EnchantManager.GetGradeTex(EnchantManager.eComposeOptionGrade.S_RANK), mRect.x + (113 * SCALE), mRect.y + (188 * SCALE), TextureMgr.AlignOPT.CENTER_MID);
		}

		if (price.mGradeRate[EnchantManager.eComposeOptionGrade.A_RANK] > 0f)
		{
			TextureMgr.Instance.DrawInfo(EnchantManager.GetGradeTex(EnchantManager.eComposeOptionGrade.A_RANK), mRect.x + (53 * SCALE), mRect.y + (235 * SCALE), TextureMgr.AlignOPT.CENTER_MID);
		}

		if (price.mGradeRate[EnchantManager.eComposeOptionGrade.B_RANK] > 0f)
		{
			TextureMgr.Instance.DrawInfo(EnchantManager.GetGradeTex(EnchantManager.eComposeOptionGrade.B_RANK), mRect.x + (95 * SCALE), mRect.y + (235 * SCALE), TextureMgr.AlignOPT.CENTER_MID);
		}

		if (price.mGradeRate[EnchantManager.eComposeOptionGrade.C_RANK] > 0f)
		{
			TextureMgr.Instance.DrawInfo(EnchantManager.GetGradeTex(EnchantManager.eComposeOptionGrade.C_RANK), mRect.x + (135 * SCALE), mRect.y + (235 * SCALE), TextureMgr.AlignOPT.CENTER_MID);
		}
	}

	protected override void RunEvent(GuiControl sender, string args)
	{
		if (args.CompareTo("Remove") == 0)
		{
			// Only the material is removed; the board Refresh below rebuilds the price tables.
			Singleton<EnchantManager>.Instance.MaterialItems.Remove(m_Inven);
			// Clearing the field draws the slot as empty at once; the board Refresh below applies
			// the same null when the material count drops under the limit.
			m_Inven = null;
			UI_EnchantLeftBoarder.m_CurrentGui.Refresh();
		}
	}
	#endregion
}

public class UI_HelpBtn : Gui2ImgBtn
{
	/// <summary>
	/// The same image is used for both the normal and pressed states, and a click raises the "Help"
	/// string.
	/// </summary>
	public UI_HelpBtn(GuiControl parent, TextureMgr.AlignOPT alignOpt, float marginx, float marginy)
	: base(parent, "ios_img_record_list_info", "ios_img_record_list_info", alignOpt, marginx, marginy, ConstEHeader.EHTYPE.EH150)
	{
	}

	public override void ClickAction()
	{
		base.ClickAction();
		RunEvent(this, "Help");
	}
}

/// <summary>
/// Scroll container holding the NORMAL and VIP compose buttons; it keeps one of them marked clicked
/// and passes its type to the board.
/// </summary>
public class UI_ComposeBorderBtns : UI_ChallengeScrollXBase
{
	private UI_ComposeBorder m_Parent;

	public UI_ComposeBorderBtns(GuiControl parent, TextureMgr.AlignOPT alignOpt, float marginx, float marginy, float sizex, float sizey, float pageSize)
	: base(parent, alignOpt, marginx, marginy, sizex, sizey, pageSize)
	{
		// Set with a cast; ToggleBtnClick writes CurrentTap through it, so this strip must be
		// created under a UI_ComposeBorder.
		m_Parent = parent as UI_ComposeBorder;

		new UI_ComposeBorderBtn(this, EnchantManager.eComposeType.NORMAL, alignOpt, 0f, 0f, ConstEHeader.EHTYPE.EH150);
		new UI_ComposeBorderBtn(this, EnchantManager.eComposeType.VIP, alignOpt, 0f, 0f, ConstEHeader.EHTYPE.EH150);
	}

	/// <summary>
	/// Radio-style toggle: the clicked button is marked and every other child is unmarked. Each
	/// child is cast to Gui2ImgBtn by the foreach, so only buttons of that kind belong in this
	/// container. The board's tab then follows the clicked button's type.
	/// </summary>
	public void ToggleBtnClick(UI_ComposeBorderBtn clickedBtn)
	{
		foreach (Gui2ImgBtn btn in this.mChildren)
		{
			if (clickedBtn == btn)
			{
				clickedBtn.Clicked = true;
			}
			else
			{
				btn.Clicked = false;
			}
		}

		m_Parent.CurrentTap = clickedBtn.m_TapType;
	}
}

public class UI_ComposeBorderBtn : Gui2ImgBtn
{
	/// <summary>
	/// Compose type this button stands for; it selects the title, the price entry drawn and the
	/// type passed to OnCompose and CurrentTap.
	/// </summary>
	public EnchantManager.eComposeType m_TapType;
	private string m_strTitle = string.Empty;

	private int m_PrePrice;
	private int m_CurPrice;
	private TexInfo m_MoneyType;

	public UI_ComposeBorderBtn(GuiControl parent, EnchantManager.eComposeType taptype, TextureMgr.AlignOPT alignOpt, float marginx, float marginy, ConstEHeader.EHTYPE eType)
		: base(parent, "ios_enchant_start_btn", "ios_enchant_start_btn_on", alignOpt, marginx, marginy, eType)
	{
		m_TapType = taptype;
		this.mDisableImageName = TaiManager.Instance.GetInfo("ios_enchant_start_btn");
		SetInfo();
	}

	/// <summary>
	/// NORMAL and VIP each get their own localized title; any other type leaves the title empty.
	/// </summary>
	private void SetInfo()
	{
		switch (m_TapType)
		{
			case EnchantManager.eComposeType.NORMAL:
				{
					m_strTitle = Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_2218", false);
					break;
				}
			case EnchantManager.eComposeType.VIP:
				{
					m_strTitle = Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_2219", false);
					break;
				}
		}
	}

	/// <summary>
	/// Gold gets the gold mark and cash the cash mark; any other money type falls back to the gold
	/// mark.
	/// </summary>
	private TexInfo GetMoneyTypeTex(eMONEY_TYPE type)
	{
		if (type == eMONEY_TYPE.eMONEY_TYPE_GOLD)
		{
			return TaiManager.Instance.GetTexInfo("ios_img_main_gpmark");
		}
		else if (type == eMONEY_TYPE.eMONEY_TYPE_CASH)
		{
			return TaiManager.Instance.GetTexInfo("ios_img_main_cashmark");
		}

		return TaiManager.Instance.GetTexInfo("ios_img_main_gpmark");
	}

	public override void Refresh()
	{
		base.Refresh();
	}

	/// <summary>
	/// A compose is requested only when the button is clicked after the base handling. The parent
	/// strip is then told to mark this button and set the board's tab, whether or not a compose was
	/// requested.
	/// </summary>
	public override void ClickAction()
	{
		base.ClickAction();

		if (this.mClicked)
		{
			Singleton<EnchantManager>.Instance.OnCompose(m_TapType);
		}

		GuiControl refGui = mParentControl as GuiControl;
		if (refGui is UI_ComposeBorderBtns)
		{
			UI_ComposeBorderBtns parent = refGui as UI_ComposeBorderBtns;
			parent.ToggleBtnClick(this);
		}
	}

	public override void Update(int timeElapsed)
	{
		base.Update(timeElapsed);		
	}

	/// <summary>
	/// The price shown uses this button's own type as the key, so both buttons show their prices at
	/// once, whichever tab is selected. The price color comes from comparing the cost with the
	/// player's funds of that money type via GetCheckPriceColor.
	/// </summary>
	public override void Draw(Material mat)
	{
		base.Draw(mat);
		TextureMgr.Instance.DrawFont("font20", mRect.center.x, mRect.y + (25f * SCALE), m_strTitle, new Color(1f, 0.92f, 0.7f), TextureMgr.AlignOPT.CENTER_TOP);

		if (Singleton<EnchantManager>.Instance.CurrentComposePrice.ContainsKey(this.m_TapType))
        {
			ComposePrice price = Singleton<EnchantManager>.Instance.CurrentComposePrice[this.m_TapType];
			TexInfo texInfo = GetMoneyTypeTex(price.mCostType);
			Color cPriceColor = CUtil.Instance.GetCheckPriceColor(price.mCostValue, price.mCostType);

			TextureMgr.Instance.DrawInfo(texInfo, new Vector2(mRect.x + (103 * SCALE), mRect.y + (81 * SCALE)), new Vector2(1f, 1f), Color.white, TextureMgr.AlignOPT.CENTER_MID);
			
			TextureMgr.Instance.DrawFont("font20", mRect.x + (122f * SCALE), mRect.y + (82f * SCALE), price.mCostValue.ToString(), cPriceColor, TextureMgr.AlignOPT.LEFT_MID, 0, 1.2f);
		}
	}
}
