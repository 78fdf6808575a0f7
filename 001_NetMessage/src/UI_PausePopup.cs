/*
 * A 500 by 360 panel is centred in the parent, with three stacked buttons whose args strings come
 * back to RunEvent. Each choice destroys the popup first, then tells CEngine which hole to load or
 * to leave the room. The static isShowPausePopup is true from construction until onDestroy runs.
 */
using UnityEngine;

/// <summary>
/// The pause of a practice round, shown after each hole (bHoleEnd) or on request: play the hole
/// again, go on to the next hole, or leave for the lobby.
/// </summary>
public class UI_PausePopup : GuiControl
{
	public static bool isShowPausePopup = false;

	private bool mHoleEnd;

	public UI_PausePopup(GuiControl parent, bool bHoleEnd)
	{
		mHoleEnd = bHoleEnd;
		Init(parent, TextureMgr.AdjRect(parent.ControlRt, TextureMgr.AlignOPT.CENTER_MID, 0f, 0f, 500f, 360f));
		isShowPausePopup = true;

		new Gui2ImgBtn2(this, "ios_btn_popup_normal", "ios_btn_popup_click", TextureMgr.AlignOPT.CENTER_TOP, 0f, 80f,
			"retry", Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_RETRY", true), Color.white, 1f);
		new Gui2ImgBtn2(this, "ios_btn_popup_normal", "ios_btn_popup_click", TextureMgr.AlignOPT.CENTER_TOP, 0f, 170f,
			"next", Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_NEXT", true), Color.white, 1f);
		new Gui2ImgBtn2(this, "ios_btn_popup_normal", "ios_btn_popup_click", TextureMgr.AlignOPT.CENTER_TOP, 0f, 260f,
			"exit", Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_EXIT", true), Color.white, 1f);
	}

	protected override void RunEvent(GuiControl sender, string args)
	{
		// Read before any branch, so retry reloads this same hole number and next asks
		// GameHistoryManager for the hole after it.
		int hole = CEngine.Instance.m_nHoleNumber;
		if (args == "retry")
		{
			Destroy(false);
			CEngine.Instance.SetNextHole(hole);
		}
		else if (args == "next")
		{
			Destroy(false);
			CEngine.Instance.SetNextHole(Singleton<GameHistoryManager>.Instance.GetNextHole(hole));
		}
		else if (args == "exit")
		{
			Destroy(false);
			CEngine.Instance.ExitRoom();
		}
	}

	public override void onDestroy()
	{
		base.onDestroy();
		// Cleared after the base teardown, so the flag stays true until the popup is fully torn
		// down.
		isShowPausePopup = false;
	}

	public override void Draw(Material mat)
	{
		float scale = TextureMgr.Instance.SCALE;
		// The panel is a solid dark rect with the hole number and the localized suffix 36 scaled
		// units below its top; the buttons draw over it through base.Draw.
		TextureMgr.Instance.DrawSolidRect(mRect, gs.gsColor.CaptureBlack);
		TextureMgr.Instance.DrawFont("font30", mRect.center.x, mRect.y + 36f * scale,
			CTerrain.Instance().GetHoleNumber() + Singleton<LocalizedMgr>.Instance.GetLocalText("strkey_H"), gs.gsColor.Gold, TextureMgr.AlignOPT.CENTER_MID);
		base.Draw(mat);
	}
}
