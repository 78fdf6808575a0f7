/*
 * Test control centered in its parent and sized to a club image. Its Draw renders one textured
 * triangle from fixed coordinates before its children.
 */
using UnityEngine;

public class UI_Test : GuiControl
{
	Vector2 mRatePos;
	
	public UI_Test(GuiControl parent)
	{
		UI_TestInit("img_map_c1_h6", parent, new Vector2(0.85f, 0.56f));
	}
	
	string mImageName;
	
	public void UI_TestInit(string imgName, GuiControl parent, Vector2 ratePosition)
	{
		mImageName = "ios_img_ingame_club2_D";
		TexInfo _texInfo = TaiManager.Instance.GetInfo(mImageName);
		// UI 컨트롤 Rect 설정
		mRatePos = new Vector2(ratePosition.x * Screen.width, ratePosition.y * Screen.height);
		OriginalInfo _info = TextureMgr.AdjRect(parent.ControlRt, TextureMgr.AlignOPT.CENTER_MID, 0.0f, 0.0f, _texInfo.Width, _texInfo.Height);
		Init(parent, _info);
	}
	
	public override void Draw(Material mat)
	{
		TextureMgr.Instance.DrawTriangle(mImageName, 16, 71, 126, 26, 115, 141
			, 100, 300, 300, 100, 330, 600, Color.white);
		
		base.Draw(mat);
	}
	
}
