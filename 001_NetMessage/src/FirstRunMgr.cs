/*
 * Keeps first-run flags in PlayerPrefs, keyed by a prefix plus the app version code read from the
 * Android MainActivity, so each new version code starts with every flag true again. The plain flag
 * and each eCheckPoint flag use separate keys, the latter with an underscore and the enum name
 * appended. A key that was never written reads as true, and each setter saves PlayerPrefs at once.
 */
using System;

using UnityEngine;


public class FirstRunMgr : Singleton<FirstRunMgr>
{

	// Steps of the first run that are marked one by one.
	public enum eCheckPoint
	{
		Install,
		CP_9_LOGIN_BTN,
	}

	private string m_strKeyword = "FirstRunMgr_";
	private int m_nVersionCode = 1;

	public FirstRunMgr()
	{
		AndroidJavaClass cls = new AndroidJavaClass(BuildInfo.GetPackageName()+".MainActivity");
		m_nVersionCode = cls.CallStatic<int>("GetVersionCode");

	}
	
	public bool IsFirstRun()
	{
		
		string strKey = m_strKeyword + m_nVersionCode;
		string strRun = PlayerPrefs.GetString(strKey, "true");
		
		LogManager.Instance.LogUnity("[dbg] ASMgr >> m_nVersionCode : " + m_nVersionCode);
		LogManager.Instance.LogUnity("[dbg] ASMgr >> firstRun : "+ strRun);
		
		return strRun.Equals("true");
	}
	
	public void SetFirstRun(bool b)
	{
		string strKey = m_strKeyword + m_nVersionCode;
		if(b)
			PlayerPrefs.SetString(strKey, "true");
		else
			PlayerPrefs.SetString(strKey, "false");
			
		PlayerPrefs.Save();
	}

	public bool IsFirstRun(eCheckPoint eCheck)
	{
		return PlayerPrefs.GetString(m_strKeyword + m_nVersionCode + "_" + eCheck, "true").Equals("true");
	}

	public void SetFirstRun(eCheckPoint eCheck, bool b)
	{
		PlayerPrefs.SetString(m_strKeyword + m_nVersionCode + "_" + eCheck, b ? "true" : "false");
		PlayerPrefs.Save();
	}
}
