/*
 * Material slot button for the item-skill upgrade. Its frame art depends on the assigned item's
 * rank, and it draws the item's icon on top at 70% size. The owning list sets m_Item and calls
 * Refresh, which reapplies the art.
 */
using gs;
using UnityEngine;

public class UI_ItemSkillUpMaterial : Gui2ImgBtn
{
	public InvenEquipmentItem						m_Item;
	TexInfo											m_ItemTex;
	/// <summary>
	/// The base constructor starts with the rank-1 frame; SetImage then switches to the empty-slot
	/// image, because m_Item is still null at this point.
	/// </summary>
	public UI_ItemSkillUpMaterial(GuiControl parent, TextureMgr.AlignOPT alignOpt, float marginx, float marginy)
		: base(parent, "ios_itemskill_select_01_btn", "ios_itemskill_select_01_btn", alignOpt, marginx, marginy, ConstEHeader.EHTYPE.ITEM_ENCHANT_MATERIAL_CLICK, 1f)
	{
		SetImage();
		BtnInit(parent, TextureMgr.AlignOPT.LEFT_TOP, marginx, marginy);
	}

	private void SetImage()
	{
		if (m_Item != null)
		{
			// Each rank maps to its numbered frame, with the same image for the normal and pressed
			// states; a rank outside the six cases keeps the previous images.
			switch ((NetMessage.eITEM_RANK)m_Item.m_EquipInven.itemRank)
			{
				case NetMessage.eITEM_RANK.NORMAL_RANK:
					mImageName = TaiManager.Instance.GetInfo("ios_itemskill_select_01_btn");
					mDownImageName = TaiManager.Instance.GetInfo("ios_itemskill_select_01_btn");
					break;
				case NetMessage.eITEM_RANK.ADVANCED_RANK:
					mImageName = TaiManager.Instance.GetInfo("ios_itemskill_select_02_btn");
					mDownImageName = TaiManager.Instance.GetInfo("ios_itemskill_select_02_btn");
					break;
				case NetMessage.eITEM_RANK.RARE_RANK:
					mImageName = TaiManager.Instance.GetInfo("ios_itemskill_select_03_btn");
					mDownImageName = TaiManager.Instance.GetInfo("ios_itemskill_select_03_btn");
					break;
				case NetMessage.eITEM_RANK.UNIQUE_RANK:
					mImageName = TaiManager.Instance.GetInfo("ios_itemskill_select_04_btn");
					mDownImageName = TaiManager.Instance.GetInfo("ios_itemskill_select_04_btn");
					break;
				case NetMessage.eITEM_RANK.LEGEND_RANK:
					mImageName = TaiManager.Instance.GetInfo("ios_itemskill_select_05_btn");
					mDownImageName = TaiManager.Instance.GetInfo("ios_itemskill_select_05_btn");
					break;
				case NetMessage.eITEM_RANK.ULTIMATE_RANK:
					mImageName = TaiManager.Instance.GetInfo("ios_itemskill_select_06_btn");
					mDownImageName = TaiManager.Instance.GetInfo("ios_itemskill_select_06_btn");
					break;
			}

			// The icon is loaded only when an item is assigned; with none, m_ItemTex keeps its old
			// value but Draw skips it.
			string textureName = gsString.GetItemTextureName(m_Item.m_iItemID);
			m_ItemTex = TaiManager.Instance.GetInfo(textureName);
		}
		else
		{
			mImageName = TaiManager.Instance.GetInfo("ios_itemskill_select_btn");
			mDownImageName = TaiManager.Instance.GetInfo("ios_itemskill_select_btn");
		}
	}
	/// <summary>
	/// Replaces the base refresh entirely with SetImage.
	/// </summary>
	public override void Refresh()
	{
		SetImage();
	}

	public override void Draw(Material mat)
	{
		base.Draw(mat);
		if (m_Item != null)
		{
			TextureMgr.Instance.DrawInfo(m_ItemTex, mRect.center, new Vector2(0.7f, 0.7f), Color.white, TextureMgr.AlignOPT.CENTER_MID);
		}
	}
}
