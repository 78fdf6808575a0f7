/*
 * Shows the achievements on two tabs, one for those in progress or ready to take and one for those
 * taken, and registers itself in ArchiveActionMgr while it is open. Init marks the clear scroll as
 * the one holding completed achievements and picks the starting tab. SetMenu stores the tab in
 * ArchiveActionMgr.mSelectMenu, shows only that tab's scroll, turns its toggle on and refreshes.
 * OnReflesh recounts the new mark and reloads only the scroll that is shown. OnExit clears the
 * registration, and the back button goes to the main screen.
 */
using UnityEngine;

/// <summary>
/// The achievements screen: the achievements in progress and to take, and the taken ones, on two
/// tabs (ArchiveActionMgr.ARCHIVE_MENU).
/// </summary>
public class UI_Archive : UIBase
{
	public ArchiveScrollViewController m_ProgressScroll;
	public ArchiveScrollViewController m_ClearScroll;
	public UnityEngine.UI.Toggle m_tglProgress;
	public UnityEngine.UI.Toggle m_tglClear;
	public UIText m_txtNewMark;

	public void Init(ArchiveActionMgr.ARCHIVE_MENU eMenu = ArchiveActionMgr.ARCHIVE_MENU.eARCHIVE_MENU_PROGRESS)
	{
		Singleton<ArchiveActionMgr>.Instance.mArchiveMain = this;
		m_ProgressScroll.CompleteArchive = false;
		m_ClearScroll.CompleteArchive = true;
		SetMenu(eMenu);
	}

	public void SetMenu(ArchiveActionMgr.ARCHIVE_MENU eMenu)
	{
		Singleton<ArchiveActionMgr>.Instance.mSelectMenu = eMenu;
		bool bClear = eMenu == ArchiveActionMgr.ARCHIVE_MENU.eARCHIVE_MENU_CLEAR;
		m_ProgressScroll.gameObject.SetActive(!bClear);
		m_ClearScroll.gameObject.SetActive(bClear);
		(bClear ? m_tglClear : m_tglProgress).isOn = true;
		OnReflesh();
	}

	public override void OnReflesh()
	{
		Singleton<ArchiveManager>.Instance.SetNewMark();
		m_txtNewMark.text = Singleton<ArchiveManager>.Instance.m_nNewMark.ToString();
		if (Singleton<ArchiveActionMgr>.Instance.mSelectMenu == ArchiveActionMgr.ARCHIVE_MENU.eARCHIVE_MENU_CLEAR)
			m_ClearScroll.ReLoadData(false);
		else
			m_ProgressScroll.ReLoadData(false);
		base.OnReflesh();
	}

	public void OnProgressTap()
	{
		// A toggle turning off is ignored, and so is a tap on the tab already stored. Because
		// SetMenu stores the menu before it sets isOn, a change event raised by that assignment
		// finds the menu equal and does not call SetMenu again.
		if (m_tglProgress.isOn && Singleton<ArchiveActionMgr>.Instance.mSelectMenu != ArchiveActionMgr.ARCHIVE_MENU.eARCHIVE_MENU_PROGRESS)
			SetMenu(ArchiveActionMgr.ARCHIVE_MENU.eARCHIVE_MENU_PROGRESS);
	}

	public void OnClearTap()
	{
		if (m_tglClear.isOn && Singleton<ArchiveActionMgr>.Instance.mSelectMenu != ArchiveActionMgr.ARCHIVE_MENU.eARCHIVE_MENU_CLEAR)
			SetMenu(ArchiveActionMgr.ARCHIVE_MENU.eARCHIVE_MENU_CLEAR);
	}

	public override void OnExit()
	{
		Singleton<ArchiveActionMgr>.Instance.mArchiveMain = null;
		base.OnExit();
	}

	public override bool OnBackButton()
	{
		CSceneMgr.Instance.UIEvent(ConstEHeader.EHTYPE.UI_GOTOMAIN, string.Empty);
		return true;
	}
}
