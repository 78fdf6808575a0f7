/*
 * Button showing the enchant target item: its icon, +rank label, grade, localized name, abilities
 * and remaining enchant tries, all read from EnchantManager.MainItem on each frame. Only a 50x50
 * corner of the button reacts to taps, and a click clears MainItem, which the border panel and the
 * child max-add button both treat as no selection. The child UI_EnchantMAXAddBtn is shown only for
 * items whose m_iEnchantTryMaxCount is above 0.
 */
using UnityEngine;

public class UI_EnchantItemSelect : Gui2ImgBtn
{
	private UI_EnchantMAXAddBtn m_MAXAddBtn;
	private string m_remainTryEnchant = string.Empty;
	public UI_EnchantItemSelect (GuiControl parent, TextureMgr.AlignOPT alignOpt, float marginx, float marginy) :
        base(parent, "ios_enchant_main_02", "ios_enchant_main_02_click", alignOpt, marginx, marginy, ConstEHeader.EHTYPE._FXP_FRAME_150)
	{
		// BtnInit receives the same parent, alignment and margins that were passed to the base
		// constructor.
		BtnInit(parent,alignOpt,marginx,marginy);
		m_remainTryEnchant = Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_638");
		m_MAXAddBtn = new UI_EnchantMAXAddBtn(this, "miniicon_plus", "miniicon_plus", TextureMgr.AlignOPT.CENTER_MID, -130, 35);
	}
	public override Rect GetClickRect ()
	{
		// This is the top-right 50x50 square of the button, in raw pixels without
		// GuiControl.SCALE; for example, a button ending at x 400 accepts x from 350 to 400.
		return new Rect(mRect.xMax - 50, mRect.yMin, 50, 50);
	}
	
	public override bool onTap_1 (Vector2 position)
	{
		// Taps outside that square return false before the base click handling runs.
		if(!GetClickRect().Contains(position))
			return false;
		
		return base.onTap_1 (position);
	}
	
	public override void ClickAction()
	{
		base.ClickAction ();
		
        if (Singleton<EnchantManager>.Instance.MainItem != null)
		{
			// Clearing MainItem deselects the item, so the next Update and Draw passes hide the
			// item details and the max-add button.
			Singleton<EnchantManager>.Instance.MainItem = null;
		}
	}
	
	public override void Update (int timeElapsed)
	{
		base.Update (timeElapsed);
		
		// With no item selected, the max-add button is hidden and the try-count check below is
		// skipped.
		if (Singleton<EnchantManager>.Instance.MainItem == null)
		{
			m_MAXAddBtn.Hide();
			return;
		}
		
        if (Singleton<EnchantManager>.Instance.MainItem != null && Singleton<EnchantManager>.Instance.MainItem.m_Item.m_iEnchantTryMaxCount > 0)
		{
			m_MAXAddBtn.Show();
		}
		else
		{
			m_MAXAddBtn.Hide();
		}
	}
	
	public override void Draw (Material mat)
	{
		base.Draw (mat);
        if (Singleton<EnchantManager>.Instance.MainItem != null)
		{
			string texName = gs.gsString.GetItemTextureName(Singleton<EnchantManager>.Instance.MainItem.m_iItemID);
			
			TexInfo itemIcon = TaiManager.Instance.GetInfo(texName);
			TextureMgr.Instance.DrawInfo(itemIcon,
			                             new Vector2(mRect.x + 60 * GuiControl.SCALE, mRect.y + 60 * GuiControl.SCALE),
			                             new Vector2(1,1),
			                             UnityEngine.Color.white,
                                         TextureMgr.AlignOPT.CENTER_MID);
			
			//강화레벨
			byte enchantRank = Singleton<EnchantManager>.Instance.MainItem.m_EquipInven.enchantInfo.enchantRank;
			// The +N label appears only for rank 1 and above, so rank 3 draws "+3".
			if( enchantRank > 0 )
			{
				string enchantLevel = "+" + enchantRank;
				TextureMgr.Instance.DrawFont("font28ItemGrade",
				                             mRect.x + 110 * GuiControl.SCALE,
				                             mRect.y + 20 * GuiControl.SCALE,
				                             enchantLevel,
                                             UnityEngine.Color.white,
                                             TextureMgr.AlignOPT.RIGHT_TOP);
			}
			//아이템 등급
            TextureMgr.Instance.DrawItemGrade(mRect.x + 127 * GuiControl.SCALE, mRect.y + 15 * GuiControl.SCALE, (NetMessage.eITEM_RANK)Singleton<EnchantManager>.Instance.MainItem.m_EquipInven.itemRank);
			
			//아이템 이름
			TextureMgr.Instance.DrawFont("font20",
			                             mRect.x + 227 * GuiControl.SCALE,
			                             mRect.y + 20 * GuiControl.SCALE,
			                             Singleton<LocalizedMgr>.Instance.GetLocalText(Singleton<EnchantManager>.Instance.MainItem.m_Item.m_strName),
                                         UnityEngine.Color.white,
                                         TextureMgr.AlignOPT.LEFT_TOP);
			//어빌리티
            TextureMgr.Instance.DrawAbility(mRect.x + 127 * GuiControl.SCALE, mRect.y + 50 * GuiControl.SCALE, Singleton<EnchantManager>.Instance.MainItem.GetAbility(), Color.black, -2, true, 1, 1);
			//강화 가능 카운트
			int remainCount = Singleton<EnchantManager>.Instance.MainItem.m_EquipInven.enchantInfo.enchantTryCountMax - 
				Singleton<EnchantManager>.Instance.MainItem.m_EquipInven.enchantInfo.enchantTryCount;
			// The remaining count is the maximum minus used tries, so 10 and 4 give 6; it is drawn
			// only when m_iEnchantTryMaxCount is above 0, the same test Update uses for the
			// max-add button.
			if(Singleton<EnchantManager>.Instance.MainItem.m_Item.m_iEnchantTryMaxCount > 0)
			{
				TextureMgr.Instance.DrawFont("font20",
				                             mRect.x + 180 * GuiControl.SCALE,
				                             mRect.y + 83 * GuiControl.SCALE,
				                             string.Format(m_remainTryEnchant, remainCount),
                                             UnityEngine.Color.white,
											 TextureMgr.AlignOPT.LEFT_TOP) ;
			}
		}
	}

}
