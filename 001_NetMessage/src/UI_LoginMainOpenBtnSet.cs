/*
 * Full-screen login panel that draws a background and title image and holds one
 * UI_LoginMainOpenLogin button. Positions are base units multiplied by TextureMgr.SCALE and
 * shifted down by GuiManager.MarginY.
 */
using UnityEngine;

public class UI_LoginMainOpenBtnSet : GuiControl
{
	private TexInfo mLoginBG;
	private TexInfo mLoginOpenTitle;
	
	public UI_LoginMainOpenBtnSet(GuiControl parent)
	{
		OriginalInfo pAdjRect = TextureMgr.AdjRect(new Rect(0f, 0f, Screen.width, Screen.height));
		Init(parent, pAdjRect);
		
		mLoginBG			= TaiManager.Instance.GetInfo("ios_img_login_bg");
		mLoginOpenTitle 	= TaiManager.Instance.GetInfo("ios_img_login_bg2");
		
		float fScale = TextureMgr.Instance.SCALE;
		float fMarginX = 254;
		// MarginY is in screen pixels, so dividing it by SCALE converts it to the base units that
		// button margins use. For example, a MarginY of 40 at SCALE 2 adds 20 units.
		float fMarginY = 24 + GuiManager.Instance.MarginY / fScale;
		
		Singleton<LogManager>.Instance.LogUnity("offsetBoxy : " + fMarginY);
			
		new UI_LoginMainOpenLogin( this , fMarginX - ( 97 ), fMarginY + 57 );
	}

	public override void Draw (Material mat)
	{
		float fScale = TextureMgr.Instance.SCALE;
		float fMarginY = GuiManager.Instance.MarginY;

		TextureMgr.Instance.DrawInfo ( mLoginBG,new Vector2(mRect.x + mRect.width/2, mRect.y + 24 * fScale + fMarginY), new Vector2 (1f, 1f), Color.white, TextureMgr.AlignOPT.CENTER_TOP);
		TextureMgr.Instance.DrawInfo ( mLoginOpenTitle, new Vector2(mRect.x + mRect.width/2 - 97*fScale, mRect.y + 50 * fScale + fMarginY), new Vector2 (1f, 1f), Color.white,TextureMgr.AlignOPT.CENTER_TOP);


		// base.Draw runs last so the child button is drawn over the background and title.
		base.Draw (mat);
	}
}
