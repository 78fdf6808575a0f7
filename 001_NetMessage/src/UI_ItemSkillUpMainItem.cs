/*
 * Shows the main item chosen for an item-skill upgrade, read every frame from
 * EnchantManager.MainItem. It draws the icon, enchant level, grade, localized name, ability values
 * and a star image for the skill level. Its remove button clears both the main item and the
 * material list in the manager.
 */
using System;
using System.Collections.Generic;
using gs;
using UnityEngine;

public class UI_ItemSkillUpMainItem : GuiControl
{
	TexInfo												m_TexBG;
	Gui2ImgBtn2											mRemoveBtn;
	/// <summary>
	/// Star textures keyed by skill level; only levels 1, 2 and 3 are stored.
	/// </summary>
	Dictionary<int, TexInfo>							m_TexSkill	= new Dictionary<int,TexInfo>();
	public UI_ItemSkillUpMainItem(GuiControl parent, TextureMgr.AlignOPT alignOpt, float marginx, float marginy)
	{
		m_TexBG = TaiManager.Instance.GetInfo("ios_itemskill_main_02");
		// Height is fixed at 115 rather than taken from the texture; UI_ItemSkillUpMaterialItems
		// draws its background that same 115 units above its own rect.
		OriginalInfo ti2 = TextureMgr.AdjRect(parent, alignOpt, marginx, marginy, m_TexBG.Width, 115);
		Init(parent, ti2);

		mRemoveBtn = new Gui2ImgBtn2(this, "ios_compose_cancel", "ios_compose_cancel_on", TextureMgr.AlignOPT.RIGHT_TOP, 0, 0, "Remove");

        m_TexSkill.Add(1, TaiManager.Instance.GetInfo("skillful_star1"));
        m_TexSkill.Add(2, TaiManager.Instance.GetInfo("skillful_star2"));
        m_TexSkill.Add(3, TaiManager.Instance.GetInfo("skillful_star3"));
	}

	public override void Draw(Material mat)
	{
		base.Draw(mat);

		TextureMgr.Instance.DrawInfo(m_TexBG, mRect.x, mRect.y, TextureMgr.AlignOPT.LEFT_TOP);
		// Only the background is drawn while no main item is selected.
		if (Singleton<EnchantManager>.Instance.MainItem == null)
			return;

		// The icon texture is looked up from the item id on every frame rather than cached.
		string textureName = gsString.GetItemTextureName(Singleton<EnchantManager>.Instance.MainItem.m_iItemID);
		TexInfo ti = TaiManager.Instance.GetInfo(textureName);
		TextureMgr.Instance.DrawInfo(ti, new Vector2(mRect.x + (60 * GuiControl.SCALE), mRect.y + (60 * GuiControl.SCALE)), new Vector2(1f, 1f), Color.white, TextureMgr.AlignOPT.CENTER_MID);

		byte enchantRank = Singleton<EnchantManager>.Instance.MainItem.m_EquipInven.enchantInfo.enchantRank;
		if (enchantRank > 0)
		{
			//Item Grade
			string strItemGrade = "+" + enchantRank.ToString();
			TextureMgr.Instance.DrawFont("font28ItemGrade",
										mRect.x + (110 * GuiControl.SCALE),
										mRect.y + (20 * GuiControl.SCALE),
										strItemGrade, Color.white, TextureMgr.AlignOPT.RIGHT_TOP);
		}

		TextureMgr.Instance.DrawItemGrade(mRect.x + (127 * GuiControl.SCALE),
										mRect.y + (15 * GuiControl.SCALE),
										(NetMessage.eITEM_RANK)Singleton<EnchantManager>.Instance.MainItem.m_EquipInven.itemRank);


		// The item's name field is used as a localization key and passed through GetLocalText.
		TextureMgr.Instance.DrawFont("font20",
									mRect.x + (227 * GuiControl.SCALE),
									mRect.y + (20 * GuiControl.SCALE),
									Singleton<LocalizedMgr>.Instance.GetLocalText(Singleton<EnchantManager>.Instance.MainItem.m_Item.m_strName),
									Color.white, TextureMgr.AlignOPT.LEFT_TOP);

        TextureMgr.Instance.DrawAbility(mRect.x + (127 * GuiControl.SCALE), mRect.y + (54 * GuiControl.SCALE),
										Singleton<EnchantManager>.Instance.MainItem.GetAbility(),
										Color.black,
										-2, true, 1f, 1f);

		// Stars are drawn only for a skill level above zero, and the dictionary lookup relies on
		// the level being 1, 2 or 3.
		if (Singleton<EnchantManager>.Instance.MainItem.m_EquipInven.skillLevel > 0)
		{
			TextureMgr.Instance.DrawInfo(m_TexSkill[(int)Singleton<EnchantManager>.Instance.MainItem.m_EquipInven.skillLevel],
									new Vector2(mRect.x + (127 * GuiControl.SCALE), mRect.y + (85 * GuiControl.SCALE)), new Vector2(1f, 1f), Color.white, TextureMgr.AlignOPT.LEFT_TOP);
		}
	}
	protected override void RunEvent(GuiControl sender, string args)
	{
		base.RunEvent(sender, args);
		// A "Remove" event clears the main item and empties MaterialItems in the same step; Draw
		// then shows only the background.
		if (args.CompareTo("Remove") == 0)
		{
			Singleton<EnchantManager>.Instance.MainItem = null;
			Singleton<EnchantManager>.Instance.MaterialItems.Clear();
		}
	}
}
