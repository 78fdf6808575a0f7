/*
 * Draws one membership card in the scroll. The constructor picks a card background by membership
 * type and sizes the control from that background plus 30 pixels. It also caches the item, the
 * goods, and the description and refund texts for the given item ID. Draw paints the background
 * and then the two texts.
 */
using UnityEngine;

public class UI_MembershipItem : GuiControl
{
	TexInfo m_CardBG;
	TexInfo m_sBGImage;
	TexInfo m_sItemImage;

	ItemBase m_sItem;
	GoodsBase m_sGoods;
	int m_nItemId;
	string m_tDescText;
	string m_tRefundText;
	gs.MEMBERSHIPTYPE m_eMembershipType = gs.MEMBERSHIPTYPE.eMEMBERSHIPTYPE_MAX;

	public UI_MembershipItem(GuiControl parent, int itemid, gs.MEMBERSHIPTYPE membershiptype, bool sale)
	{
		// P and B each get their own background. Every other type, including the MAX default, uses
		// the third one.
		if(membershiptype == gs.MEMBERSHIPTYPE.eMEMBERSHIPTYPE_P)
		{
			m_CardBG = TaiManager.Instance.GetInfo("vippopup_box_01");
		}
		else if(membershiptype == gs.MEMBERSHIPTYPE.eMEMBERSHIPTYPE_B)
		{
			m_CardBG = TaiManager.Instance.GetInfo("vippopup_box_02");
		}
		else
		{
			m_CardBG = TaiManager.Instance.GetInfo("vippopup_box_03");
		}
			
		m_sBGImage = TaiManager.Instance.GetInfo("ios_img_popup_result_itembg");
		m_sItemImage = TaiManager.Instance.GetInfo(gs.gsString.GetItemTextureName(itemid));

		// The width adds 30 to the background width. Init must run with this rect before Draw
		// reads mRect.
		OriginalInfo oriInfo = TextureMgr.AdjRect(parent, TextureMgr.AlignOPT.LEFT_TOP, 0, 0, m_CardBG.Width + 30, m_CardBG.Height);
		Init(parent, oriInfo);

		m_nItemId = itemid;
		m_eMembershipType = membershiptype;
		m_sItem = Singleton<ItemManager>.Instance.GetItem(itemid);
		m_sGoods = Singleton<VIPManager>.Instance.GetMembershipGoods(membershiptype, sale);
		m_tDescText = Singleton<VIPManager>.Instance.GetMembershipDescText(itemid);
		m_tRefundText = Singleton<VIPManager>.Instance.GetMembershipRefundPriceText(itemid);
	}
	
	public override void Draw(Material mat)
	{
		base.Draw(mat);

		TextureMgr.Instance.DrawInfo(m_CardBG, mRect.x, mRect.y, TextureMgr.AlignOPT.LEFT_TOP);

		// Both texts depend on the item texture lookup having found something. The card background
		// above is drawn either way.
		if(m_sItemImage != null)
		{
			TextureMgr.Instance.DrawFont("font20", mRect.x + 180 * SCALE, mRect.y + 10 * SCALE, m_tDescText, Color.black, TextureMgr.AlignOPT.LEFT_TOP, 0, 0.9f, true, -3, true);
			TextureMgr.Instance.DrawFont("font20", mRect.x + mRect.width/2, mRect.y + 244 * SCALE, m_tRefundText, gs.gsColor.Orange, TextureMgr.AlignOPT.CENTER_TOP, 0, 0.9f, true, -3, true);
		}
	}
}
