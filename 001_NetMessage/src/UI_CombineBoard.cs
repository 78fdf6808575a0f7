/*
 * Builds the combine screen: a board with four material slots and a result panel, a full-screen
 * animation that plays when a combine runs, and the slot and result controls. Every control reads
 * EnchantManager.MaterialItems directly, so that shared list is the state they all agree on. On
 * Refresh the board copies it into its slots by index. The combine button hands off to
 * EnchantManager.OnCombine. StartEffect opens UI_CombineEffect, whose particle callback destroys
 * the overlay, calls the current board's EndEffect (which runs UpdateCombine) and then opens the
 * result view.
 */
using System;
using System.Collections.Generic;
using gs;
using UnityEngine;

/// <summary>
/// Combine board whose frame, arrow and result panel switch to their "on" art only once the
/// material list holds MAX_MATERIAL_COUNT items.
/// </summary>
public class UI_CombineBoard : UI_EnchantBaseBoard
{
	TexInfo												m_MaterialNoneBG;
	TexInfo												m_MaterialOnBG;
	TexInfo												m_SelectMaterialBG;
	TexInfo												m_CombineExplanationBG;

	UI_CombineResultItem								m_CombineResultItem;
	UI_CombineOnBtn										m_CombineBtn;

	TexInfo												mCombineNoneArrow;
	TexInfo												mCombineOnArrow;


	string												m_strMaterialSelect	= string.Empty;
	string												m_strCombineExplanation=string.Empty;

	/// <summary>
	/// One slot per material, created in the constructor and never resized; Refresh fills slot i
	/// from MaterialItems[i].
	/// </summary>
	List<UI_CombineItem>								m_CombineItems					= new List<UI_CombineItem>();
	public UI_CombineBoard(GuiControl parent)
		: base(parent)
	{
		m_MaterialNoneBG = TaiManager.Instance.GetInfo("ios_combine_box_line");
		m_MaterialOnBG = TaiManager.Instance.GetInfo("ios_combine_box_line_on");

		m_SelectMaterialBG = TaiManager.Instance.GetInfo("ios_combine_box_info");
		m_CombineExplanationBG = TaiManager.Instance.GetInfo("ios_combine_info_bg");

		for (int i = 0; i < MAX_MATERIAL_COUNT; ++i)
		{
			// Lays the slots out as a 2x2 grid from the left-top corner with a 140-unit pitch: i=0
			// at (5,10), i=1 at (145,10), i=2 at (5,150), i=3 at (145,150).
			m_CombineItems.Add(new UI_CombineItem(this, TextureMgr.AlignOPT.LEFT_TOP, 5 + (140 * (i % 2)), 10 + (140 * (i / 2))));
		}

		m_CombineResultItem = new UI_CombineResultItem(this, TextureMgr.AlignOPT.RIGHT_TOP, 5, 10);
		m_CombineBtn = new UI_CombineOnBtn(this, TextureMgr.AlignOPT.CENTER_BOT, 0, -5f);

		m_strMaterialSelect = Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_2136");
		m_strCombineExplanation = Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_2140");

		mCombineNoneArrow = TaiManager.Instance.GetInfo("ios_combine_result_arrow");
		mCombineOnArrow = TaiManager.Instance.GetInfo("ios_combine_result_arrow_on");

		// The help button is created with this board as parent and no reference to it is kept.
		new UI_HelpLinkBtn(this, TextureMgr.AlignOPT.CENTER_MID, 245, 90, HelpStruct.HELP_BTN_INDEX.eHELP_BTN_INDEX_COMBINE);
	}
	/// <summary>
	/// Fixed at 4. The constructor, Refresh, Draw and UI_CombineResultItem all compare against it,
	/// so changing it also means changing the 2x2 layout and UI_CombineEffect's fixed array of
	/// four.
	/// </summary>
	public override int MAX_MATERIAL_COUNT
	{
		get
		{
			return 4;
		}
	}

	public override void Refresh()
	{
		// Mirrors the shared material list into the slots by position, and slots past the list's
		// end are set to null. Example: with three materials, slots 0 to 2 get items and slot 3 is
		// cleared, which also empties a trailing slot after a removal.
		for (int i = 0; i < MAX_MATERIAL_COUNT; ++i)
		{
			if (Singleton<EnchantManager>.Instance.MaterialItems.Count <= i)
				m_CombineItems[i].m_Item = null;
			else
				m_CombineItems[i].m_Item = Singleton<EnchantManager>.Instance.MaterialItems[i];
		}
		// Called only after every slot's m_Item has been assigned.
		base.Refresh();
	}
	public override void Draw(Material mat)
	{
		// The "on" frame and arrow appear only when the list holds at least four materials, the
		// same condition UI_CombineResultItem uses to show its view button and grade list.
		if (Singleton<EnchantManager>.Instance.MaterialItems.Count >= MAX_MATERIAL_COUNT)
		{
			TextureMgr.Instance.DrawInfo(m_MaterialOnBG, mRect.x + (132 * GuiControl.SCALE), mRect.y + (132 * GuiControl.SCALE), TextureMgr.AlignOPT.CENTER_MID);
			
			//Result있을때
			TextureMgr.Instance.DrawInfo(mCombineOnArrow, mRect.x + (299 * GuiControl.SCALE), mRect.y + (132 * GuiControl.SCALE), TextureMgr.AlignOPT.CENTER_MID);
		}
		else
		{
			//Result 없을때
			TextureMgr.Instance.DrawInfo(mCombineNoneArrow, mRect.x + (299 * GuiControl.SCALE), mRect.y + (132 * GuiControl.SCALE), TextureMgr.AlignOPT.CENTER_MID);
			TextureMgr.Instance.DrawInfo(m_MaterialNoneBG, mRect.x + (132 * GuiControl.SCALE), mRect.y + (132 * GuiControl.SCALE), TextureMgr.AlignOPT.CENTER_MID);
		}
		// base.Draw runs after the frame and arrow and before the empty-list prompt below.
		base.Draw(mat);

		// With no materials at all, a prompt box and its localized text are drawn at (132,132),
		// the point the material frame is centered on.
		if (Singleton<EnchantManager>.Instance.MaterialItems.Count == 0)
		{
			TextureMgr.Instance.DrawInfo(m_SelectMaterialBG, mRect.x + (132 * GuiControl.SCALE), mRect.y + (132 * GuiControl.SCALE), TextureMgr.AlignOPT.CENTER_MID);
			TextureMgr.Instance.DrawFont("font20",
										mRect.x + (132 * GuiControl.SCALE),
										mRect.y + (132 * GuiControl.SCALE),
										m_strMaterialSelect, Color.white, TextureMgr.AlignOPT.CENTER_MID, 0, 0.8f);
		}

		// The explanation bar is always drawn, centered horizontally and 327 scaled units below
		// the board's top.
		TextureMgr.Instance.DrawInfo(m_CombineExplanationBG, mRect.center.x, mRect.y + (327 * GuiControl.SCALE), TextureMgr.AlignOPT.CENTER_MID);
		TextureMgr.Instance.DrawFont("font20",
									mRect.center.x,
									mRect.y + (327 * GuiControl.SCALE),
									m_strCombineExplanation, Color.white, TextureMgr.AlignOPT.CENTER_MID, 0, 0.8f);
	}

	/// <summary>
	/// Only the combine button's "OnCombine" event starts a combine; any other sender or argument
	/// gets only the base handling.
	/// </summary>
	protected override void RunEvent(GuiControl sender, string args)
	{
		base.RunEvent(sender, args);
		if (sender == m_CombineBtn)
		{
			if (args.CompareTo("OnCombine") == 0)
			{
				Singleton<EnchantManager>.Instance.OnCombine();
			}
		}
	}

	/// <summary>
	/// Spawns the full-screen combine animation after the base start logic; the overlay reads the
	/// first four materials when it is built.
	/// </summary>
	public override void StartEffect()
	{
		base.StartEffect();
		new UI_CombineEffect();
	}
	/// <summary>
	/// UpdateCombine runs before base.EndEffect. UI_CombineEffect.EndResult reaches this method
	/// through UI_EnchantLeftBoarder.m_CurrentGui just before it opens the result view.
	/// </summary>
	public override void EndEffect()
	{
		Singleton<EnchantManager>.Instance.UpdateCombine();
		base.EndEffect();
	}
}

/// <summary>
/// Full-screen overlay that slides four material copies toward the screen center, then launches a
/// particle whose completion callback ends the effect.
/// </summary>
public class UI_CombineEffect : GuiControl
{
	/// <summary>
	/// valueTime is the animation progress, advanced by Speed per second; at 1.5 it reaches 1 after
	/// about 0.67 seconds.
	/// </summary>
	float											valueTime, Speed = 1.5f;
	/// <summary>
	/// Fixed at four entries; the constructor reads MaterialItems[0] to [3], so at least four
	/// materials must be in the list when the overlay is created.
	/// </summary>
	UI_EffectMaterial[]								mMaterial = new UI_EffectMaterial[4];

	/// <summary>
	/// Offset for each material from its starting center to the overlay center, filled in the same
	/// order as mMaterial.
	/// </summary>
	List<Vector2>									mMovePos = new List<Vector2>();

	/// <summary>
	/// Makes the particle launch fire only once, on the first frame where valueTime reaches 0.8.
	/// </summary>
	bool EndMove;
	public UI_CombineEffect()
	{
		// Covers the whole screen on the canvas, so the dimming in Draw and the centered motion
		// both use the screen center.
		OriginalInfo ti2 = TextureMgr.AdjRect(new Rect(0, 0, Screen.width, Screen.height));
		Init(GuiManager.Instance.Canvas, ti2);

		List<TexInfo> Materials = new List<TexInfo>();
		for(int i=0; i<4; i++)
		{
			Materials.Add(TaiManager.Instance.GetInfo("ios_combine_box_01"));
		}
		// Four copies of the same box texture serve only to get row-centered x positions with 10
		// units of spacing; only the x values are used below.
		List<Vector2> vec = CUtil.Instance.GetUIReposition(Materials, CUtil.UISortType.ROWCENTER, new Vector2(10,0));

		for(int i=0; i<mMaterial.Length; i++)
		{
			mMaterial[i] = new UI_EffectMaterial(this, TextureMgr.AlignOPT.CENTER_MID, vec[i].x, 0, Singleton<EnchantManager>.Instance.MaterialItems[i], Vector3.one);

			// Offset = overlay center minus the material's center, so applying it fully puts the
			// material at the screen center.
			mMovePos.Add(new Vector2(mRect.center.x - mMaterial[i].GetClipRect().center.x,mRect.center.y - mMaterial[i].GetClipRect().center.y));
		}
		Singleton<EffectSoundManager>.Instance.Play("UI/Combine/Combine_start", false, 1f);
	}

	public override void Update(int timeElapsed)
	{
		base.Update(timeElapsed);
		// Progress is driven by Time.deltaTime, not by the timeElapsed argument.
		valueTime += Time.deltaTime * Speed;

		// Motion is updated only while progress is at most 1; after that the materials stay where
		// the last such frame left them.
		if(valueTime <= 1f)
		{
			for(int i=0; i<mMaterial.Length; i++)
			{	
				float x = IKFrame.easeInOutQuad(mMovePos[i].x, 0, valueTime);
				float y = IKFrame.easeInOutQuad(mMovePos[i].y, 0, valueTime);

				// Each material moves to its full offset minus the eased value scaled by
				// GuiControl.SCALE; the shape of the curve comes from IKFrame.easeInOutQuad at
				// progress valueTime.
				mMaterial[i].MovePosition(new Vector2(mMovePos[i].x - (x * GuiControl.SCALE), mMovePos[i].y - (y * GuiControl.SCALE)));
			}
		}

		// At 0.8 progress (about 0.53 s at Speed 1.5) the process sound plays and the particle
		// starts at the overlay center while the materials are still moving. EndResult is passed
		// as the particle's callback.
		if(EndMove == false && valueTime >= 0.8f)
		{
			Singleton<EffectSoundManager>.Instance.Play("UI/Combine/Combine_process", false, 1f);
			new UI_TargetParticle(GuiManager.Instance.Canvas, GetTypeEffect(), mRect.center.x, mRect.center.y, EndResult, 1.5f, false, 0.2f, -0.5f);
			EndMove = true;
		}
	}

	string GetTypeEffect()
	{
		return "prefabs/" + "EFF_MixCardA_R001";
	}

	public override void Draw(Material mat)
	{
		// Dims the entire screen with 80% opaque black before the materials are drawn.
		TextureMgr.Instance.DrawSolidRect(new Rect(0, 0, Screen.width, Screen.height), new Color(0f, 0f, 0f, 0.8f));
		base.Draw(mat);
	}

	/// <summary>
	/// The order matters: the overlay is destroyed first, then the board's EndEffect runs
	/// UpdateCombine, and only then does the result view open for EnchantManager.CombineResultItem.
	/// </summary>
	void EndResult()
	{
		DestroyCtrl(false);
		UI_EnchantLeftBoarder.m_CurrentGui.EndEffect();
		new UI_EnchantResult(Singleton<EnchantManager>.Instance.CombineResultItem, true);
	}
}

/// <summary>
/// One material slot on the combine board; the board assigns m_Item, and the slot can remove its
/// own item from the shared list.
/// </summary>
public class UI_CombineItem : GuiControl
{
	public InvenEquipmentItem						m_Item;
	TexInfo											m_NoneBG;
	TexInfo											m_OnBG;
	TexInfo											m_ItemTex;

	Gui2ImgBtn2										mRemoveBtn;
	/// <summary>
	/// The control's size comes from the empty-slot texture; the remove button starts hidden and is
	/// shown only by Refresh once an item is set.
	/// </summary>
	public UI_CombineItem(GuiControl parent, TextureMgr.AlignOPT alignOpt, float marginx, float marginy)
	{
		m_NoneBG = TaiManager.Instance.GetInfo("ios_combine_box_01");
		OriginalInfo ti2 = TextureMgr.AdjRect(parent, alignOpt, marginx, marginy, m_NoneBG.Width, m_NoneBG.Height);
		Init(parent, ti2);
		m_OnBG = TaiManager.Instance.GetInfo("ios_combine_box_02");

		mRemoveBtn = new Gui2ImgBtn2(this, "ios_compose_cancel", "ios_compose_cancel_on", TextureMgr.AlignOPT.RIGHT_TOP, 0, 0, "Remove");
		mRemoveBtn.Hide();
	}
	/// <summary>
	/// Loads the icon for m_Item's item id. With no item it only hides the remove button and leaves
	/// m_ItemTex unchanged, which Draw then ignores.
	/// </summary>
	public override void Refresh()
	{
		if (m_Item == null)
		{
			mRemoveBtn.Hide();
			return;
		}

		string textureName = gsString.GetItemTextureName(m_Item.m_iItemID);
		m_ItemTex = TaiManager.Instance.GetInfo(textureName);

		mRemoveBtn.Show();
	}
	public override void Draw(Material mat)
	{
		base.Draw(mat);

		if (m_Item == null)
		{
			TextureMgr.Instance.DrawInfo(m_NoneBG, mRect.center.x, mRect.center.y, TextureMgr.AlignOPT.CENTER_MID);
		}
		else
		{
			TextureMgr.Instance.DrawInfo(m_OnBG, mRect.center.x, mRect.center.y, TextureMgr.AlignOPT.CENTER_MID);
			// The icon sits 17 scaled units above the slot center, clear of the grade badge drawn
			// near the bottom.
			TextureMgr.Instance.DrawInfo(m_ItemTex, new Vector2(mRect.center.x, mRect.center.y - (17 * GuiControl.SCALE)), new Vector2(1f, 1f), Color.white, TextureMgr.AlignOPT.CENTER_MID);

			byte enchantRank = m_Item.m_EquipInven.enchantInfo.enchantRank;
			// The "+N" label appears only for an enchant rank above zero; the rank is a byte, so
			// it is never negative.
			if (enchantRank > 0)
			{
				//Item Grade
				string strItemGrade = "+" + enchantRank.ToString();
				TextureMgr.Instance.DrawFont("font28ItemGrade",
											mRect.x + (110 * GuiControl.SCALE),
											mRect.y + (20 * GuiControl.SCALE),
											strItemGrade, Color.white, TextureMgr.AlignOPT.RIGHT_TOP);
			}


			TextureMgr.Instance.DrawItemGrade(mRect.x + (17 * GuiControl.SCALE),
											mRect.y + (94 * GuiControl.SCALE),
											(NetMessage.eITEM_RANK)m_Item.m_EquipInven.itemRank);
		}
	}

	protected override void RunEvent(GuiControl sender, string args)
	{
		base.RunEvent(sender, args);
		if (sender == mRemoveBtn)
		{
			if (args.CompareTo("Remove") == 0)
			{
				// Removes the item from EnchantManager.MaterialItems, then asks the board to
				// refresh, and the board refills slots by index. Example: removing slot 1 of three
				// items moves the old slot 2 item into slot 1 and empties slot 2.
				Singleton<EnchantManager>.Instance.MaterialItems.Remove(m_Item);
				mRemoveBtn.Hide();
				m_Item = null;
				mParentControl.Refresh();
			}
		}
	}
}

/// <summary>
/// Result panel beside the slots. Until the list is full it shows how many materials are selected;
/// once full it shows the grades a combine can give and a button to view the possible results.
/// </summary>
public class UI_CombineResultItem : GuiControl
{
	TexInfo												m_NoneBG;
	TexInfo												m_OnBG;

	Gui2ImgBtn2											mResultViewBtn;

	string												m_strMaterialCount		= string.Empty;
	string												m_strMaterialSelectCount= string.Empty;
	string												m_strTakeGrade			= string.Empty;
	/// <summary>
	/// Ranks returned by GetCombineItemRank while the list is full; cleared otherwise, so
	/// DrawGetGrade then dims every rank.
	/// </summary>
	List<NetMessage.eITEM_RANK>							mGetGrade				= new List<NetMessage.eITEM_RANK>();
	public UI_CombineResultItem(GuiControl parent, TextureMgr.AlignOPT alignOpt, float marginx, float marginy)
	{
		m_NoneBG = TaiManager.Instance.GetInfo("ios_combine_result_box_01");
		OriginalInfo ti2 = TextureMgr.AdjRect(parent, alignOpt, marginx, marginy, m_NoneBG.Width, m_NoneBG.Height);
		Init(parent, ti2);

		m_OnBG = TaiManager.Instance.GetInfo("ios_combine_result_box_02");

		m_strMaterialCount = Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_2137");
		m_strMaterialSelectCount = Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_2138");
		m_strTakeGrade = Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_2139");

		mResultViewBtn = new Gui2ImgBtn2(this, "ios_combine_result_box_view", "ios_combine_result_box_view_on", TextureMgr.AlignOPT.RIGHT_TOP, 0, 0, "OnResultItems");
		mResultViewBtn.Hide();
	}

	public override void Refresh()
	{
		base.Refresh();
		// Compares against the current board's MAX_MATERIAL_COUNT through
		// UI_EnchantLeftBoarder.m_CurrentGui, not against a local constant.
		if (Singleton<EnchantManager>.Instance.MaterialItems.Count >= UI_EnchantLeftBoarder.m_CurrentGui.MAX_MATERIAL_COUNT)
		{
			mResultViewBtn.Show();
			mGetGrade = Singleton<EnchantManager>.Instance.GetCombineItemRank();
		}
		else
		{
			mResultViewBtn.Hide();
			mGetGrade.Clear();
		}
	}
	public override void Draw(Material mat)
	{
		base.Draw(mat);

		if (Singleton<EnchantManager>.Instance.MaterialItems.Count >= UI_EnchantLeftBoarder.m_CurrentGui.MAX_MATERIAL_COUNT)
		{
			TextureMgr.Instance.DrawInfo(m_OnBG, mRect.center.x, mRect.center.y, TextureMgr.AlignOPT.CENTER_MID);
			TextureMgr.Instance.DrawFont("font20",
										mRect.center.x,
										mRect.y + (119 * GuiControl.SCALE),
										m_strTakeGrade, gsColor.Orange, TextureMgr.AlignOPT.CENTER_MID, 0, 0.8f);
		}
		else
		{
			TextureMgr.Instance.DrawInfo(m_NoneBG, mRect.center.x, mRect.center.y, TextureMgr.AlignOPT.CENTER_MID);

			TextureMgr.Instance.DrawFont("font20",
										mRect.center.x,
										mRect.y + (44 * GuiControl.SCALE),
										m_strMaterialCount, Color.white, TextureMgr.AlignOPT.CENTER_MID, 0, 0.8f);

			// The localized count text is used as a format string, with the current material count
			// as argument 0.
			TextureMgr.Instance.DrawFont("font20",
										mRect.center.x,
										mRect.y + (71 * GuiControl.SCALE),
										string.Format(m_strMaterialSelectCount, Singleton<EnchantManager>.Instance.MaterialItems.Count),
										new Color(0.82f, 1f, 0.58f), TextureMgr.AlignOPT.CENTER_MID, 0, 0.8f);

			TextureMgr.Instance.DrawFont("font20",
										mRect.center.x,
										mRect.y + (119 * GuiControl.SCALE),
										m_strTakeGrade, new Color(1f, 1f, 1f, 0.7f), TextureMgr.AlignOPT.CENTER_MID, 0, 0.8f);
		}

		DrawGetGrade();
	}

	/// <summary>
	/// Draws one grade badge per rank, each in a fixed cell of a two-column grid (x 12 or 112, y
	/// 145, 185 or 225). Ranks in mGetGrade are drawn opaque and the rest at 0.2 alpha.
	/// </summary>
	void DrawGetGrade()
	{
		NetMessage.eITEM_RANK rank;
		// Steps through the enum from NORMAL_RANK to UNIQUE_RANK inclusive by numeric value.
		for (rank = NetMessage.eITEM_RANK.NORMAL_RANK; rank <= NetMessage.eITEM_RANK.UNIQUE_RANK; ++rank)
		{
			float alpha = 1f;
			if (mGetGrade.Contains(rank) == false)
				alpha = 0.2f;

			switch (rank)
			{
				case NetMessage.eITEM_RANK.NORMAL_RANK:
					TextureMgr.Instance.DrawItemGrade(mRect.x + (112 * GuiControl.SCALE), mRect.y + (225 * GuiControl.SCALE), rank, Vector2.one, alpha);
					break;
				case NetMessage.eITEM_RANK.ADVANCED_RANK:
					TextureMgr.Instance.DrawItemGrade(mRect.x + (12 * GuiControl.SCALE), mRect.y + (225 * GuiControl.SCALE), rank, Vector2.one, alpha);
					break;
				case NetMessage.eITEM_RANK.RARE_RANK:
					TextureMgr.Instance.DrawItemGrade(mRect.x + (112 * GuiControl.SCALE), mRect.y + (185 * GuiControl.SCALE), rank, Vector2.one, alpha);
					break;
				case NetMessage.eITEM_RANK.UNIQUE_RANK:
					TextureMgr.Instance.DrawItemGrade(mRect.x + (12 * GuiControl.SCALE), mRect.y + (185 * GuiControl.SCALE), rank, Vector2.one, alpha);
					break;
				case NetMessage.eITEM_RANK.LEGEND_RANK:
					TextureMgr.Instance.DrawItemGrade(mRect.x + (112 * GuiControl.SCALE), mRect.y + (145 * GuiControl.SCALE), rank, Vector2.one, alpha);
					break;
				case NetMessage.eITEM_RANK.ULTIMATE_RANK:
					TextureMgr.Instance.DrawItemGrade(mRect.x + (12 * GuiControl.SCALE), mRect.y + (145 * GuiControl.SCALE), rank, Vector2.one, alpha);
					break;
			}
		}
	}

	protected override void RunEvent(GuiControl sender, string args)
	{
		base.RunEvent(sender, args);

		if (sender == mResultViewBtn)
		{
			if (args.CompareTo("OnResultItems") == 0)
			{
				// Opens the result list view as a new centered control on the canvas; no reference
				// to it is kept.
				new UI_CombineResultItemView(GuiManager.Instance.Canvas, TextureMgr.AlignOPT.CENTER_MID, 0, 0);
			}
		}
	}
}
