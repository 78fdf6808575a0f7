/*
 * Shows the membership bonus strip: the control takes the size of the VIP background texture, and
 * Draw centres the GetEXPBonusText line vertically over it.
 */
using UnityEngine;

using gs;

public class UI_FriendlyMatchMenuVIP : GuiControl
{
	private TexInfo mVIPBonusTexInfo = TaiManager.Instance.GetInfo( "friendship_wait_vip_bg" );

	public UI_FriendlyMatchMenuVIP(GuiControl parent, TextureMgr.AlignOPT alignOpt, float marginx, float marginy)
	{
		OriginalInfo aResultInfo = 
			TextureMgr.AdjRect( parent, alignOpt, marginx, marginy, mVIPBonusTexInfo.Width, mVIPBonusTexInfo.Height );
		
		Init( parent, aResultInfo );
	}
	
	public override void Draw (Material mat)
	{
		float pw = TextureMgr.Instance.SCALE;

		TextureMgr.Instance.DrawInfo( mVIPBonusTexInfo, new Vector2( mRect.x, mRect.y ), TextureMgr.AlignOPT.LEFT_TOP ); 
		TextureMgr.Instance.DrawFont("font20", 
		                             mRect.x + mRect.width - ( ValueTester.GetValue(21, 361) * pw ), // drawX
		                                                            mRect.y + (mRect.height/2),  //  drawY
		                             GetEXPBonusText(), Color.white,TextureMgr.AlignOPT.LEFT_MID,0,0.9f,true);

		base.Draw(mat);
	}

	public string GetEXPBonusText()
	{
		// Joins the localized label, the total reward percent from RoomManager and the strkey_UP
		// text, placing the percent and that text between a " ###4" and a "###4" marker. A reward
		// of 10 yields "<label> ###410% <up text>###4".
		return Singleton<LocalizedMgr>.Instance.GetLocalText( "SOURCECODE_1514", false ) + " ###4" + 
			Singleton<RoomManager>.Instance.GetMembershipTotalReward() + "% " + Singleton<LocalizedMgr>.Instance.GetLocalText( "strkey_UP", false ) + "###4";
	}
}
