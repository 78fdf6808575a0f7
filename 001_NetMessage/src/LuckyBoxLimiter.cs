/*
 * Singleton state for lucky box limits: remaining count, series, chance and cost types and a reset
 * time. IsLimitedCountry checks whether the current server country and local language index appear
 * together in the limit lists.
 */
using System.Collections.Generic;

public class LuckyBoxLimiter : Singleton<LuckyBoxLimiter>
{
	public int mLimitRemainCount;
	public int mSeriesID;
	public ChanceDropType.eMULTI_TYPE mChanceType;
	public NetMessage.eCHANCE_DROP_TYPE mCostType;

	public List<string> mLimitCountryList = new List<string>();
	public List<int> mLimitLangCodeList = new List<int>();

	public System.DateTime mResetTime;

	public bool IsLimitedCountry()
	{
		if (Contains(ConnectMgr.Instance.m_strGameServerCountry, LocalizedMgr.Instance.LocalIndex))
			return true;
		return false;
	}

	/// <summary>
	/// Entries are paired by index: country i only matches together with language code i. Both
	/// lists must therefore be filled in step.
	/// </summary>
	public bool Contains(string country, int langCode)
	{
		for (int i = 0; i < mLimitCountryList.Count; ++i)
		{
			if (mLimitCountryList[i] == country && mLimitLangCodeList[i] == langCode)
				return true;
		}

		return false;
	}

	public void SetResetTime(double remainSec)
	{
		// The int cast drops fractional seconds, so a remainSec of 90.7 sets the reset 90 seconds
		// after the current time.
		mResetTime = TimeManager.Instance.GetCurrentTime() + new System.TimeSpan(0, 0, (int)remainSec);
	}
}
