/*
 * A confirmation box centered on screen and sized from its background image, with a close button
 * at its top right and an OK button 100 below center. Draw paints the background, then localized
 * text 45 scaled units above center, then the child buttons.
 */
using UnityEngine;

public class UI_LevelUpShopCloseMessageBox : GuiControl
{
	private TexInfo mBackGroundImage = null;
	public UI_LevelUpShopCloseMessageBox(GuiControl parent)
	{
		mBackGroundImage = TaiManager.Instance.GetInfo("ios_img_popup_01");
		float width = mBackGroundImage.Width * SCALE;
		float height = mBackGroundImage.Height * SCALE;
		OriginalInfo orgInfo = TextureMgr.AdjRect(new Rect(Screen.width/2 - width/2, Screen.height/2 - height/2, width, height));
		
		Init(parent, orgInfo);

		new UI_LevelUpShopCloseMessageCloseBtn(this, TextureMgr.AlignOPT.RIGHT_TOP, 0f, 0f);
		new UI_LevelUpShopCloseMessageOkBtn(this, TextureMgr.AlignOPT.CENTER_MID, 0f, 100f);
	}

	public override void Draw (Material mat)
	{
		TextureMgr.Instance.DrawInfo(mBackGroundImage, new Vector2(mRect.x, mRect.y), TextureMgr.AlignOPT.LEFT_TOP);
		TextureMgr.Instance.DrawFont("font20", mRect.center.x, mRect.center.y - 45f * SCALE, Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_1178", false), Color.white, TextureMgr.AlignOPT.CENTER_MID, 0, 1f, true, -1, true);
		base.Draw (mat);
	}

	/// <summary>
	/// Destroying the box also destroys its parent, so the dim layer that created it does not stay
	/// on screen.
	/// </summary>
	public override void DestroyCtrl (bool exception)
	{
		base.DestroyCtrl (exception);
		this.mParentControl.DestroyCtrl(exception);
	}
}
