/*
 * Declares a coupon button and a quick-shop settings record. The button is the base image button
 * with fixed coupon textures and the in-game open-coupon event, and adds nothing to drawing or
 * clicks. The record picks its drop value by hole count.
 */
using UnityEngine;
public class UI_CouponBtn : Gui2ImgBtn
{
	public UI_CouponBtn(GuiControl parent, float marginx, float marginy)
        :base(parent, "coupon_event_btn", "coupon_event_btn_click", TextureMgr.AlignOPT.CENTER_MID, marginx, marginy, ConstEHeader.EHTYPE.EH_TYPE_INGAME_OPEN_COUPON, 1f)
	{
	}
	
	public override void Draw(Material mat)
	{
		base.Draw (mat);
	}
	
	public override void ClickAction()
	{
		base.ClickAction();
	}
}


public class QuickShopItem2
{
	public string	QS2Key;
	public string	QS1Key;
	public string	ADImage;
	public int		ShopID;
	public int		ShopID2;
	public float	DropValue_Hole3;
	public float	DropValue_Hole6;
	public float	DropValue_Hole9;

	public int		ELevel;
	public int		SLevel;
	public int		Acitve;
	public bool	EventRun;
	public System.DateTime EndDateTime;
	
	public QuickShopItem2()
	{
		
	}
	 
	public float GetDropValueFromHoleCount(int nUseHoleCount)
	{
		if(nUseHoleCount == 3) return DropValue_Hole3;
		if(nUseHoleCount == 6) return DropValue_Hole6;
		if(nUseHoleCount == 9) return DropValue_Hole9;
		// Any count other than 3, 6 or 9, such as 4 or 0, falls back to the three-hole value.
		return DropValue_Hole3;
	}
}
