/*
 * A selectable check box with a localized label. Selecting it clears every icon's selection
 * through IconManager, and an owned icon panel unchecks it when picked, so the two kinds of choice
 * exclude each other.
 */
using UnityEngine;

public class UI_IconSetupPopupCheckButton : GuiControl
{
	public TexInfo mImgIconCheck;

	public bool m_bSelected;

	string m_strTitle = string.Empty;

	public UI_IconSetupPopupCheckButton(GuiControl parent, TextureMgr.AlignOPT aALignt, float aX, float aY, bool aSelected)
	{
		mImgIconCheck = TaiManager.Instance.GetInfo("ios_icon_check");
		
		OriginalInfo newRect = TextureMgr.AdjRect(parent, aALignt, aX, aY, mImgIconCheck.Width, mImgIconCheck.Height);
		Init(parent, newRect);

		m_strTitle = Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_2132");

		SetSelect(aSelected);
	}

	public override void Draw(Material mat)
	{
		TextureMgr.Instance.DrawInfo(mImgIconCheck, new Vector2(mRect.x, mRect.y), Vector2.one, Color.white, TextureMgr.AlignOPT.LEFT_TOP);
		TextureMgr.Instance.DrawFont("font20", mRect.x + (15 * SCALE), mRect.center.y, m_strTitle, Color.gray, TextureMgr.AlignOPT.LEFT_MID, 0, 0.83f);

		base.Draw(mat);
	}

	public override bool onTouchUp_1(Vector2 position)
	{
		// Deselecting runs before SetSelect, so this box ends up as the only selected choice.
		Singleton<IconManager>.Instance.DeSelectAllIcons();
		SetSelect(true);

		return base.onTouchUp_1(position);
	}

	/// <summary>
	/// Selection shows only through the swapped check texture; the rect keeps the size taken from
	/// the unchecked texture at construction.
	/// </summary>
	public void SetSelect(bool aBool)
	{
		m_bSelected = aBool;

		if(aBool)
		{
			mImgIconCheck = TaiManager.Instance.GetInfo("ios_icon_check_on");
		}
		else
		{
			mImgIconCheck = TaiManager.Instance.GetInfo("ios_icon_check");
		}
	}
}
