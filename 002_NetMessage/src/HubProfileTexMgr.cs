/*
 * Keeps three text values per user, an id, a country and a URL, each in its own dictionary keyed
 * by uid. It also passes lists of uids to one registered callback when profiles arrive. Reading an
 * unknown uid adds an empty entry, and the matching Reset method adds the entry or overwrites it.
 */
using UnityEngine;
using System.Collections.Generic;

public class HubProfileTexMgr : Singleton<HubProfileTexMgr>
{
	public delegate void HubCallbackDelegate(List<long> uids);
	
	Dictionary<long, string> mHubIDList;
	Dictionary<long, string> mHubCountryList;
	Dictionary<long, string> mHubURLList;
	/// <summary>
	/// Holds a single delegate: assigning with = replaces any earlier subscriber, while += chains
	/// several.
	/// </summary>
	public HubCallbackDelegate mHubCallback;
	
	public HubProfileTexMgr()
	{
		mHubIDList = new Dictionary<long, string>();
		mHubCountryList = new Dictionary<long, string>();
		mHubURLList = new Dictionary<long, string>();
	}
	
	public void RcvHubProfile(List<long> uids){
		// With no callback set, the uids are dropped.
		if(mHubCallback != null)
			mHubCallback(uids);
	}
	
	public string GetID(long uid)
	{
		// An unknown uid is stored as string.Empty, so reads return "" until ResetID sets a value.
		if(!mHubIDList.ContainsKey(uid))
			mHubIDList.Add(uid, string.Empty);
		
		return mHubIDList[uid];
	}
	public void ResetID(long uid, string id)
	{
		if(!mHubIDList.ContainsKey(uid))
			mHubIDList.Add(uid, id);
		else
			mHubIDList[uid] = id;
	}
	
	
	public string GetCountry(long uid)
	{
		if(!mHubCountryList.ContainsKey(uid))
			mHubCountryList.Add(uid, string.Empty);
		
		return mHubCountryList[uid];
	}
	public void ResetCountry(long uid, string country)
	{
		if(!mHubCountryList.ContainsKey(uid))
			mHubCountryList.Add(uid, country);
		else
			mHubCountryList[uid] = country;
	}
	
	public string GetUrl(long uid)
	{
		if(!mHubURLList.ContainsKey(uid))
			mHubURLList.Add(uid, string.Empty);
		
		return mHubURLList[uid];
	}
	
	public void ResetUrl(long uid, string url)
	{
		if(!mHubURLList.ContainsKey(uid))
			mHubURLList.Add(uid, url);
		else
			mHubURLList[uid] = url;
	}
	
	public string GetHubProfileImgName(long uid)
	{
		// The name depends only on uid: 42 gives "HubProfile_42".
		return "HubProfile_" + uid.ToString();
	}
}
