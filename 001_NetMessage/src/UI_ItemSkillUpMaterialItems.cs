/*
 * Row of material slot buttons for the item-skill upgrade. Refresh creates the buttons as needed
 * to match the active board's material count and fills them by index from
 * EnchantManager.MaterialItems.
 */
using System.Collections.Generic;
using gs;
using UnityEngine;

public class UI_ItemSkillUpMaterialItems : GuiControl
{
	TexInfo													m_TexBG;
	List<UI_ItemSkillUpMaterial>							m_Items	= new List<UI_ItemSkillUpMaterial>();
	public UI_ItemSkillUpMaterialItems(GuiControl parent, TextureMgr.AlignOPT alignOpt, float marginx, float marginy)
	{
		m_TexBG = TaiManager.Instance.GetInfo("ios_itemskill_main_03");
		OriginalInfo ti2 = TextureMgr.AdjRect(parent, alignOpt, marginx, marginy, m_TexBG.Width, 85);
		Init(parent, ti2);
	}

	public override void Refresh()
	{
		// Slot i is created once at x = 10 + 51i (slot 2 at 112) and reused afterwards; slots past
		// the list's length get a null item.
		for (int i = 0; i < UI_EnchantLeftBoarder.m_CurrentGui.MAX_MATERIAL_COUNT; ++i)
		{
			UI_ItemSkillUpMaterial value = null;
			if (m_Items.Count > i)
			{
				value = m_Items[i];
			}
			else
			{
				value = new UI_ItemSkillUpMaterial(this, TextureMgr.AlignOPT.LEFT_TOP, 10 + (51 * i), 5);
				m_Items.Add(value);
			}

			if (Singleton<EnchantManager>.Instance.MaterialItems.Count > i)
				value.m_Item = Singleton<EnchantManager>.Instance.MaterialItems[i];
			else
				value.m_Item = null;
		}
		// Runs only after every slot has its m_Item set.
		base.Refresh();
	}

	public override void Draw(Material mat)
	{
		base.Draw(mat);
		// The background is drawn 115 scaled units above this control's top, the height
		// UI_ItemSkillUpMainItem gives its own rect.
		TextureMgr.Instance.DrawInfo(m_TexBG, mRect.x, mRect.y - (115 * GuiControl.SCALE), TextureMgr.AlignOPT.LEFT_TOP);
	}
}
