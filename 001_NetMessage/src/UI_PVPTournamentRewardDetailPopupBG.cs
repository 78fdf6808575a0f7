/*
 * Full-screen modal that lists the contents of a goods package. The constructor builds a close
 * button, a horizontal scroll with one entry for each package member that resolves to both goods
 * and an item, and a confirm button that destroys the popup. Draw dims the screen, draws the frame
 * and the title, then draws its children on top.
 */
using UnityEngine;

public class UI_PVPTournamentRewardDetailPopupBG : GuiControl
{
    protected TexInfo m_BG = TaiManager.Instance.GetInfo( "ios_img_popup_quickshop_bg" );
    protected TexInfo m_ContentsBG = TaiManager.Instance.GetInfo( "starshop_popup_content_bg" );
	
	private GoodsBase m_Goods = null;
	
	private GuiScrollX_EX1 m_InappBonusItemInfoScroll = null;

	public UI_PVPTournamentRewardDetailPopupBG(GuiControl parent, GoodsBase Goods)
	{
		// A null goods destroys the control before Init, so no children are built.
		if (Goods == null)
		{
			Destroy(false);
			return;
		}
		
		m_Goods = Goods;
		
		// Covering the whole screen lets the dimmed rectangle drawn in Draw span the full view
		// behind the popup.
		OriginalInfo orgInfo = TextureMgr.AdjRect(new Rect(0, 0, Screen.width, Screen.height));
		Init(parent, orgInfo);
		
		new UI_InappBonusItemDetailPopupClose(this, TextureMgr.AlignOPT.CENTER_MID, 420f, -250);
		
		m_InappBonusItemInfoScroll = new GuiScrollX_EX1(this, TextureMgr.AlignOPT.CENTER_MID, 0f, -90, 750, 210f, 5f, 10.0f);
		m_InappBonusItemInfoScroll.SetDrawPage = false;
	
		if(m_Goods != null)
		{
			GoodsBase increaseGBase = null;
			ItemBase item = null;
			
			for (int j = 0; j < m_Goods.m_iPackage.Length; j++)
			{
				increaseGBase = GoodsManager.Instance.GetGoods(m_Goods.m_iPackage[j]);
				// Members whose goods or item lookup fails are skipped, so the scroll can hold
				// fewer entries than m_iPackage.
				if (increaseGBase == null) continue;

				item = ItemManager.Instance.GetItem(increaseGBase.m_Item.m_iID);
				if (item == null) continue;

				new UI_InappBonusItemDetailPopupInfo(m_InappBonusItemInfoScroll, increaseGBase, null, 0, TextureMgr.AlignOPT.LEFT_TOP, 0, 0);
			}
		}
		
		new UI_PVPTournamentRewardDetailBtn(this, TextureMgr.AlignOPT.CENTER_MID, 0, 165);
	}

	public override void Draw(Material mat)
	{
		float scale = TextureMgr.Instance.SCALE;
		
		TextureMgr.Instance.DrawSolidRect(mRect, new Color32(0, 0, 0, 100));
		TextureMgr.Instance.DrawInfo( m_BG, mRect.center, TextureMgr.AlignOPT.CENTER_MID );
		TextureMgr.Instance.DrawInfo( m_ContentsBG, mRect.center.x, mRect.center.y, TextureMgr.AlignOPT.CENTER_MID );

		TextureMgr.Instance.DrawFont("font20", mRect.center.x, mRect.center.y + (-246f * scale), LocalizedMgr.Instance.GetLocalText(m_Goods.m_Item.m_strName), Color.white, TextureMgr.AlignOPT.CENTER_MID, 0, 1.7f);
    
		// Children are drawn last so the buttons and the scroll appear over the backgrounds and
		// the title.
		base.Draw(mat);
    }
}

public class UI_PVPTournamentRewardDetailBtn : Gui2ImgBtn
{
	public UI_PVPTournamentRewardDetailBtn(GuiControl parent, TextureMgr.AlignOPT alignOpt, float marginx, float marginy)
		: base(parent, "ios_btn_popup_01_normal", "ios_btn_popup_01_click", alignOpt, marginx, marginy, ConstEHeader.EHTYPE.EH_NONE, 1.0f)
	{
	}

	public override void Draw(Material mat)
	{
		base.Draw(mat);

		TextureMgr.Instance.DrawFont("font20", mRect.center.x, mRect.center.y, LocalizedMgr.Instance.GetLocalText("Tournament_Reward_Button"), Color.black, TextureMgr.AlignOPT.CENTER_MID);
    }
	
	public override void ClickAction()
	{
		// Destroying the parent closes the whole popup, not just this button.
		Parent.Destroy(false);
	}
}
