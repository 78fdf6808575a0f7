/*
 * Draws one entry of the icon list and lets the player pick it as the active icon. Selection and
 * ownership live on the shared IconData flags m_bSelected and m_bHaving.
 * IconManager.DeSelectAllIcons can therefore clear every entry at once, and each entry's Draw
 * simply reflects the current flags. Touching an owned entry also unchecks the popup's standalone
 * check button, so that option and the icon choices exclude each other.
 */
using UnityEngine;
using System.IO;

public class UI_IconSetupPopupPanelElemental : GuiControl
{
	TexInfo mImgBG;
	TexInfo mImgBG_On;
	
	TexInfo mImgCheck;
	TexInfo mImgCheck_On;

	IconData mIconData;

	Color mSelectedColor = new Color(255 / 255.0f, 248 / 255.0f, 193 / 255.0f);
	Color mLightGrayColor = new Color(181 / 255.0f, 181 / 255.0f, 181 / 255.0f);

	public UI_IconSetupPopupPanelElemental(GuiControl parent, IconData aIconData)
	{
		// Entries with null data or index 0 load no textures, but the list never creates entries
		// for those cases.
		if(aIconData != null && aIconData.m_Index != 0)
		{
			mImgBG = TaiManager.Instance.GetInfo(aIconData.m_strIconImgListMember);
			// The highlighted background uses the same image name without directory or extension,
			// plus "_on"; for example, "icons/fire.png" becomes "fire_on".
			mImgBG_On = TaiManager.Instance.GetInfo(Path.GetFileNameWithoutExtension(aIconData.m_strIconImgListMember) + "_on");

			mIconData = aIconData;

			mImgCheck = TaiManager.Instance.GetInfo("Icon_select_off");
			mImgCheck_On = TaiManager.Instance.GetInfo("Icon_select_on");
		}

		OriginalInfo newRect = TextureMgr.AdjRect(parent, TextureMgr.AlignOPT.CENTER_MID, 0, 0, mImgBG.Width, mImgBG.Height);
		Init(parent, newRect);
	}

	public override void Draw(Material mat)
	{
		if(mIconData != null && mIconData.m_Index != 0)
		{
			// Both branches use the same layout and differ only in background, text colours and
			// check texture.
			if(mIconData.m_bSelected)
			{
				TextureMgr.Instance.DrawInfo(mImgBG_On, new Vector2(mRect.center.x, mRect.center.y), Vector2.one, Color.white, TextureMgr.AlignOPT.CENTER_MID);

				TextureMgr.Instance.DrawFont("font20", mRect.center.x - (65 * SCALE), mRect.center.y - (15 * SCALE), Singleton<LocalizedMgr>.Instance.GetLocalText(mIconData.m_strTitle), mSelectedColor, TextureMgr.AlignOPT.LEFT_MID, 0, 1.0f);
				TextureMgr.Instance.DrawFont("font20", mRect.center.x - (64 * SCALE), mRect.center.y + (15 * SCALE), Singleton<LocalizedMgr>.Instance.GetLocalText(mIconData.m_strDetail), Color.white, TextureMgr.AlignOPT.LEFT_MID, 0, 0.83f);

				// The check mark appears only on owned icons.
				if(mIconData.m_bHaving)
				{
					TextureMgr.Instance.DrawInfo(mImgCheck_On, new Vector2(mRect.xMax - (5 * SCALE), mRect.y), Vector2.one, Color.white, TextureMgr.AlignOPT.RIGHT_TOP);
				}
			}
			else
			{
				TextureMgr.Instance.DrawInfo(mImgBG, new Vector2(mRect.center.x, mRect.center.y), Vector2.one, Color.white, TextureMgr.AlignOPT.CENTER_MID);

				TextureMgr.Instance.DrawFont("font20", mRect.center.x - (65 * SCALE), mRect.center.y - (15 * SCALE), Singleton<LocalizedMgr>.Instance.GetLocalText(mIconData.m_strTitle), Color.black, TextureMgr.AlignOPT.LEFT_MID, 0, 1.0f);
				TextureMgr.Instance.DrawFont("font20", mRect.center.x - (64 * SCALE), mRect.center.y + (15 * SCALE), Singleton<LocalizedMgr>.Instance.GetLocalText(mIconData.m_strDetail), mLightGrayColor, TextureMgr.AlignOPT.LEFT_MID, 0, 0.83f);

				if(mIconData.m_bHaving)
				{
					TextureMgr.Instance.DrawInfo(mImgCheck, new Vector2(mRect.xMax - (5 * SCALE), mRect.y), Vector2.one, Color.white, TextureMgr.AlignOPT.RIGHT_TOP);
				}
			}
		}
		
		base.Draw(mat);
	}

	public override bool onTouchUp_1(Vector2 position)
	{
		// Touches on icons that are not owned leave the selection unchanged.
		if(mIconData != null && mIconData.m_bHaving)
		{
			if(UI_IconSetupPopup.Instace != null)
			{
				UI_IconSetupPopup.Instace.m_UIIconSetupPopupCheckButton.SetSelect(false);
			}
			
			Singleton<IconManager>.Instance.DeSelectAllIcons();
			mIconData.m_bSelected = true;
		}

		return base.onTouchUp_1(position);
	}
}
