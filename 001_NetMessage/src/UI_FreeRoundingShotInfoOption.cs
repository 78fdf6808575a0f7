/*
 * Option panel that binds two toggles to FreeRoundingMgr's shot-info flags. Entering or refreshing
 * reloads saved data and shows the flags. ApplyShotInfo writes the toggles back and saves them,
 * and exiting clears the drawn shot info.
 */
using UnityEngine;

public class UI_FreeRoundingShotInfoOption : UIAutoLinkBase 
{

	public UnityEngine.UI.Toggle	mToggleRealTime;
	public UnityEngine.UI.Toggle	mToggleOpenShotInfo;

	override public void OnEnter()
	{
		base.OnEnter ();
		OnReflesh ();
	}

	override public void OnReflesh()
	{
		base.OnReflesh ();
		// Loads before reading the flags, so the toggles show saved values rather than stale ones.
		Singleton<FreeRoundingMgr>.Instance.LoadShotdataInfo ();
		mToggleOpenShotInfo.isOn = Singleton<FreeRoundingMgr>.Instance.m_bShotAfterShotInfo;
		mToggleRealTime.isOn = Singleton<FreeRoundingMgr>.Instance.m_bRealTimeSideView;
	}

	public void ApplyShotInfo()
	{
		Singleton<FreeRoundingMgr>.Instance.m_bShotAfterShotInfo = mToggleOpenShotInfo.isOn;
		Singleton<FreeRoundingMgr>.Instance.m_bRealTimeSideView = mToggleRealTime.isOn;
		Singleton<FreeRoundingMgr>.Instance.SaveShoInfoData ();
	}

	override public void OnExit()
	{
		Singleton<ParabolaDrawingUtil>.Instance.ClearShotInfoData ();
		base.OnExit ();
	}
}
