/*
 * Test control that draws a button image spinning about the control's center while growing, plus
 * an outline of its bounds.
 */
using UnityEngine;

public class UI_RotateTest : GuiControl
{
	public UI_RotateTest(GuiControl parent)
	{ 
		mImageName = "ios_btn_result_continue_normal";
		TexInfo _texInfo = TaiManager.Instance.GetInfo(mImageName);
		OriginalInfo _info = TextureMgr.AdjRect(GuiManager.Instance.Canvas.ControlRt, TextureMgr.AlignOPT.CENTER_MID, 0.0f, 0.0f, _texInfo.Width, _texInfo.Height);
		Init(parent, _info);
	}

	string mImageName;
	float rotate;
	float scale = 1;
	
	public override void Draw(Material mat)
	{
		Vector2 point = new Vector2(mRect.x + mRect.width * 0.5f, mRect.y + mRect.height * 0.5f);
		// The animation advances per Draw call rather than by time: scale rises 0.2 and wraps to 1
		// past 3.
		scale += 0.2f;
		if (scale > 3f) scale = 1f;
		rotate += 1;
		TextureMgr.Instance.DrawImageRotate(mImageName, point, new Vector2(scale,scale), Color.white, rotate);

		TextureMgr.Instance.DrawRect(mRect, Color.white);
		
		base.Draw(mat);
	}
}
