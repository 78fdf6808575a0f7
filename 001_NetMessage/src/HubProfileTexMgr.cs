/*
 * Caches hub profile image URLs per uid; GetUrl stores the placeholder string "null" for an
 * unknown uid, which ResetUrl later replaces.
 */
using System.Collections.Generic;
using gs;

public class HubProfileTexMgr : Singleton<HubProfileTexMgr> {
	private Dictionary<long, string> mHubUrlList = new Dictionary<long, string>();

	public TexInfo MakeUserImageURL(long uid)
	{

		TexInfo info = new TexInfo();
		return info;
	}

	public Dictionary<long, string> UrlList { get { return mHubUrlList; } }

	public string GetUrl(long uid)
	{
		if (!mHubUrlList.ContainsKey(uid)) mHubUrlList.Add(uid, "null");
		return mHubUrlList[uid];
	}
	public void ResetUrl(long uid, string url)
	{
		// An existing real URL is kept; only missing or placeholder entries are overwritten.
		if (!mHubUrlList.ContainsKey(uid)) mHubUrlList[uid] = url;
		else if (mHubUrlList[uid] == "null") mHubUrlList[uid] = url;
	}

	public string GetHubProfileImgName(long uid)
	{
		return "HubProfile_" + uid.ToString();
	}
}
