/*
 * Shows the icon choice popup over the whole screen and keeps at most one open through the static
 * Instace, which a new popup replaces and onDestroy clears. The constructor builds the icon list
 * and the no-icon check button, which starts selected when no icon is equipped or the equipped one
 * has index 0. The OK and close buttons are drawn by hand, not as child controls, and onTouchUp_1
 * hit-tests them with the same ButtonRect that places them. rIconSetUp lets outside code refresh
 * the open list.
 */
using UnityEngine;

/// <summary>
/// Old GUI popup to choose the icon shown beside the player's name: the list of icons (owned ones
/// can be chosen), the check button for no icon, and OK (equips the choice) and close buttons.
/// The icon info answer opens it; Instace is the open popup.
/// </summary>
public class UI_IconSetupPopup : GuiControl
{
	public static UI_IconSetupPopup Instace;

	public UI_IconSetupPopupCheckButton m_UIIconSetupPopupCheckButton;

	private TexInfo m_texBG;
	private TexInfo m_texBtn;
	private UI_IconSetupPopupPanelList m_List;

	public UI_IconSetupPopup(GuiControl parent)
	{
		// The old popup is destroyed before Instace is set, so its onDestroy still finds itself
		// there and clears it.
		if (Instace != null)
			Instace.Destroy(false);

		OriginalInfo info = TextureMgr.AdjRect(new Rect(0, 0, Screen.width, Screen.height));
		Init(parent, info);
		Instace = this;

		m_texBG = TaiManager.Instance.GetInfo("ios_img_popup_result_bg");
		m_texBtn = TaiManager.Instance.GetInfo("ios_btn_popup_02_normal");

		m_List = new UI_IconSetupPopupPanelList(this, TextureMgr.AlignOPT.CENTER_MID, 0f, -10f, 600f, 340f, 340f);
		IconData equiped = Singleton<IconManager>.Instance.m_EquipedIconData;
		m_UIIconSetupPopupCheckButton = new UI_IconSetupPopupCheckButton(this, TextureMgr.AlignOPT.CENTER_MID, -280f, 190f, equiped == null || equiped.m_Index == 0);
	}

	// the owned icons' textures are ready: the open list shows them
	public static void rIconSetUp()
	{
		if (Instace != null && Instace.m_List != null)
			Instace.m_List.Refresh();
	}

	/// <summary>
	/// Centres a button offsetX to the side of the popup's centre and 250 below it, both scaled.
	/// With scale 1 and a 180 by 70 texture, the OK button's left edge is at centre - 200 and its
	/// top at centre + 215. A missing texture falls back to that size.
	/// </summary>
	private Rect ButtonRect(float offsetX)
	{
		float scale = TextureMgr.Instance.SCALE;
		float w = (m_texBtn != null ? m_texBtn.Width : 180f) * scale;
		float h = (m_texBtn != null ? m_texBtn.Height : 70f) * scale;
		return new Rect(mRect.center.x + offsetX * scale - w / 2, mRect.center.y + 250f * scale - h / 2, w, h);
	}

	public override bool onTouchUp_1(Vector2 position)
	{
		if (ButtonRect(-110f).Contains(position))
		{
			IconData selected = Singleton<IconManager>.Instance.m_ListIconData.Find(rx => rx.m_bSelected);
			// Zero means no icon: it is sent when the check button is on or no icon in the list is
			// marked selected.
			int iconId = (m_UIIconSetupPopupCheckButton.m_bSelected || selected == null) ? 0 : selected.m_Index;
			Singleton<CNetwork>.Instance.GAME_REQ_ICON_EQUIP(iconId);
			Destroy(false);
		}
		else if (ButtonRect(110f).Contains(position))
		{
			Destroy(false);
		}
		// Every touch-up counts as handled, whether it hits a button or not.
		return true;
	}

	public override void Draw(Material mat)
	{
		TextureMgr.Instance.DrawSolidRect(mRect, new Color(0f, 0f, 0f, 0.5f));
		TextureMgr.Instance.DrawInfo(m_texBG, mRect.center, Vector2.one, Color.white, TextureMgr.AlignOPT.CENTER_MID);

		float scale = TextureMgr.Instance.SCALE;
		TextureMgr.Instance.DrawFont("font30", mRect.center.x, mRect.center.y - 230f * scale, Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_2131"), Color.white, TextureMgr.AlignOPT.CENTER_MID);

		Rect ok = ButtonRect(-110f);
		Rect close = ButtonRect(110f);
		TextureMgr.Instance.DrawInfo(m_texBtn, ok.center, Vector2.one, Color.white, TextureMgr.AlignOPT.CENTER_MID);
		TextureMgr.Instance.DrawFont("font30", ok.center.x, ok.center.y, Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_792"), Color.black, TextureMgr.AlignOPT.CENTER_MID, 0, 0.8f);
		TextureMgr.Instance.DrawInfo(m_texBtn, close.center, Vector2.one, Color.white, TextureMgr.AlignOPT.CENTER_MID);
		TextureMgr.Instance.DrawFont("font30", close.center.x, close.center.y, Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_1598"), Color.black, TextureMgr.AlignOPT.CENTER_MID, 0, 0.8f);

		// The children, the list and the check button, draw after the background and so over it.
		base.Draw(mat);
	}

	public override void onDestroy()
	{
		if (Instace == this)
			Instace = null;
		base.onDestroy();
	}
}
