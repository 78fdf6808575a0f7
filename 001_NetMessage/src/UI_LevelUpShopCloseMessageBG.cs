/*
 * Full-screen holder for the level-up shop close confirmation: it creates the message box as its
 * child and draws a 30% black dim beneath it.
 */
using UnityEngine;

public class UI_LevelUpShopCloseMessageBG : GuiControl
{
	public UI_LevelUpShopCloseMessageBG()
	{
		OriginalInfo orgInfo = TextureMgr.AdjRect(new Rect(0, 0, Screen.width, Screen.height));
		Init(GuiManager.Instance.Canvas, orgInfo);

		new UI_LevelUpShopCloseMessageBox(this);
	}
	
	public override void Draw (Material mat)
	{
		TextureMgr.Instance.DrawSolidRect(0f, 0f, Screen.width, Screen.height, new Color(0f, 0f, 0f, 0.3f));
		base.Draw (mat);
	}
}
