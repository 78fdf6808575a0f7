/*
 * Resolves texture names into TexInfo records held in three caches: atlas entries parsed by
 * LoadFile from an "mtex" text resource, loose textures loaded on demand under
 * gsString.TEXTURE_PATH, and URL or hub-profile images. For URL and hub-profile images, a
 * placeholder entry is returned at once and later sized by ChangeImg or ChangeHubImg. A GetInfo
 * lookup goes to GetTexInfo first, which may try a Korean-locale variant before the plain name,
 * and falls back to the atlas table. Downloads go through the UICamera passed to SetCamObj, so
 * that must be set before any URL or hub request.
 */
using System;
using UnityEngine;
using System.Collections.Generic;
using gs;
using System.Globalization;

public class TaiManager
{
	private static TaiManager instance = null;
	private UICamera mCameraObj = null;
	Dictionary<string, TexInfo> mTexInfoList = new Dictionary<string, TexInfo>();
	Dictionary<string, TexInfo> mTexInfoList2 = new Dictionary<string, TexInfo>();
	Dictionary<string, WWWTexInfo> mWWWTexInfoList = new Dictionary<string, WWWTexInfo>();
	Dictionary<long, string> mHubUrlList = new Dictionary<long, string>();
	List<string> tempList = new List<string>();

	/// <summary>
	/// A second construction logs an error and leaves the first instance in place; the Instance
	/// getter creates one lazily on first use.
	/// </summary>
	public TaiManager() 
	{
		if(instance != null)
		{
			LogManager.Instance.LogUnityError("Error! Cannot have two instances " + ToString());
			return;
		}
		instance = this;
	}

	public static TaiManager Instance
	{
		get
		{
			if(instance == null)
				new TaiManager();
				
			return instance;
		}
	}

	public void SetCamObj(UICamera cam)
	{
		mCameraObj = cam;
	}

	/// <summary>
	/// The source name must be at least 12 characters long, since that fixed-length prefix is cut
	/// off before ".png" is removed.
	/// </summary>
	private string GetName(string str)
	{
		string name = str.Substring(12);
		name = name.Replace(".png", string.Empty);
		return name;
	}
	
	// SourceName Left Top Right Bottom WorkTop WorkLeft Width Height WorkWidth WorkHeight
	// WriteTexInfo 에서 지원하는 정보에 대해서 분류 작업.
	void AddInfo(string path, string textureinfo)
	{		
		// Fields are tab-separated; column 1 must contain ".tga", columns 4 and 5 give the start
		// UV, 7 and 8 the UV span, and 9 and 10 the pixel size.
		string[] str = textureinfo.Split(char.Parse("\t"));
		
		TexInfo texInfo = new TexInfo();
		int parseindex = str[1].IndexOf(".tga");
		texInfo.TextureName = path + str[1].Substring(0, parseindex);

		// One pixel's share of the UV span, used to inset the entry by a pixel on each side.
		// Example: span 0.25 over 130 pixels gives about 0.001923, so SizeU becomes about 0.246154
		// and Width 128.
		float width = (float)Convert.ToDouble(str[7], CultureInfo.InvariantCulture) / Convert.ToInt32(str[9]);
		float height = (float)Convert.ToDouble(str[8], CultureInfo.InvariantCulture) / Convert.ToInt32(str[10]);

		texInfo.Width = Convert.ToInt32(str[9]) - 2;
		texInfo.Height = Convert.ToInt32(str[10]) - 2;
		texInfo.StartU = (float)Convert.ToDouble(str[4], CultureInfo.InvariantCulture) + width;
		texInfo.StartV = (float)Convert.ToDouble(str[5], CultureInfo.InvariantCulture) + height;
		
		texInfo.SizeU = (float)Convert.ToDouble(str[7], CultureInfo.InvariantCulture) - (width * 2);
		texInfo.SizeV = (float)Convert.ToDouble(str[8], CultureInfo.InvariantCulture) - (height * 2);
		
		// With a duplicate name the first entry is kept and later ones are only logged.
		if( mTexInfoList.ContainsKey(GetName(str[0])) )
		{
			LogManager.Instance.LogUnity(" Taimanager exist key : " + GetName(str[0]) );
			return;
		}
		mTexInfoList.Add(GetName(str[0]), texInfo);
	}	
	
	public void LoadFile(string path)
	{	
		string loadPath = path + "mtex";
		
		// The asset must exist and contain "mtex", or the reads below fail.
		TextAsset textAsset = Resources.Load<TextAsset>(loadPath);
		string strLine = textAsset.text;
		
		
		int readIndex = strLine.IndexOf("mtex");		
		strLine = strLine.Substring(readIndex);
		
		// 하나의 destexinfo
		while(true)
		{
			// split 없을때 처리하기.	
			int subtractIndex = strLine.IndexOf("mtex.", 5);
			// Searching from index 5 skips the "mtex." that opens the current record, so each pass
			// cuts off one record and the last record takes the remainder.
			if(subtractIndex == -1) 
			{
	            AddInfo(path, strLine);                
				break;
			}
			
			AddInfo(path, strLine.Remove(subtractIndex));
			strLine = strLine.Substring(subtractIndex);
		}         		
	}

	public string GetCountryFlagName(string countryCode)
	{
		// Unknown codes map to the index-999 flag with no limit suffix.
		if(!LocalizedMgr.Instance.m_dicCountryFlag.ContainsKey(countryCode))
		{
			return "country/region_flag_idx999";
		}

		int flagIdx = LocalizedMgr.Instance.m_dicCountryFlag[countryCode].flagIndex;

		// The index is zero-padded to three digits, e.g. 7 gives "country/region_flag_idx007", and
		// the suffix from CheckLimit is then appended.
		string flagName = string.Format("country/region_flag_idx{0:000}", flagIdx);

		if(flagIdx != 999)
		{
			string check_Limit = FlagLimitMgr.Instance.CheckLimit(GambleMatchManager.Instance.MyCountry, LocalizedMgr.Instance.LocalIndex, countryCode);
			flagName += check_Limit;
		}

		return flagName; 
	}

	public TexInfo GetCountryFlag(string countryCode)
	{
		return Instance.GetTexInfo(GetCountryFlagName(countryCode));
	}

	public TexInfo GetItemTexInfo(int itemId)
	{
		ItemBase item = ItemManager.Instance.GetItem(itemId);
		if(item == null ) 
		{
			LogManager.Instance.LogUnityWarning( "Can't found item :" + itemId );
			return null;
		}
		return Instance.GetTexInfo(item.m_strImageFile);
	}

	public TexInfo GetInfo(string texName)
	{
        // Empty names are logged, while null returns silently; stripping ".png" lets file names
        // and bare names find the same entry.
        if (texName == string.Empty)
        {
            LogManager.Instance.LogUnity("empty texName");
            return null;
        }

        if (texName == null)
            return null;

        if (texName.Contains(".png"))
        {
            texName = texName.Replace(".png", string.Empty);
        }
   
        TexInfo texInfo = GetTexInfo(texName);

        if (texInfo != null)
            return texInfo;
        
		// Atlas entries from LoadFile are used only when no loose texture of that name loads.
		if(!mTexInfoList.ContainsKey(texName))
		{
			LogManager.Instance.LogUnity("wrong " + texName);
			return null;
		}
        
        return mTexInfoList[texName];
	}

	TexInfo getInfo(string texName)
	{
		// Successful loads are cached with their pixel size; a failed load is not cached, so it is
		// retried on every call.
		if(!mTexInfoList2.ContainsKey(texName))
		{
			TexInfo t = new TexInfo();
			t.TextureName = string.Format("{0}{1}", gsString.TEXTURE_PATH, texName);
            Texture texture = null;
            texture = ResourceLoader.Load<Texture>(t.TextureName);

            if( texture == null )
            {
                return null;
            }
         
            t.Width = texture.width;
            t.Height = texture.height;
            mTexInfoList2.Add(texName, t);
		}
		return mTexInfoList2[texName];
	}
    
    public TexInfo GetTexInfo(string texName)
    {
        string local = LocalizedMgr.Instance.GetLocal;

        // Only the Korean locale tries a variant first, e.g. "btn" becomes "btn_" plus GetLocal,
        // falling back to the plain name when that texture is missing.
        if (LocalizedMgr.Instance.LocalIndex == (int)NetMessage.eLANGUAGE_CODE.LOCALE_KOR)
        {
            TexInfo t = getInfo(string.Format("{0}_{1}", texName, LocalizedMgr.Instance.GetLocal));

            if (t != null)
                return t;
        }
        return getInfo(texName);
         
    }
    
	public TexInfo GetInfoFromWWW(string url, TexInfo defaultImg)
	{
		// Each URL is downloaded once, and repeat calls get the same entry until WWWImgClear
		// empties the cache.
		if(mWWWTexInfoList.ContainsKey(url))
		{
			return mWWWTexInfoList[url];
		}

		WWWTexInfo t = new WWWTexInfo(url, defaultImg);
		mWWWTexInfoList.Add(url, t);

		mCameraObj.LoadUrlImg(url);
		
		return t;
	}

	public void WWWImgClear()
	{
		mWWWTexInfoList.Clear();
	}

	public void ChangeImg(string url, Texture tex)
	{
		// URLs not in the cache, such as after WWWImgClear, are ignored; clearing mDefaultImg and
		// taking the loaded size fills the entry.
		if(!mWWWTexInfoList.ContainsKey(url))
			return;

		mWWWTexInfoList[url].mDefaultImg = null;
		mWWWTexInfoList[url].Width = tex.width;
		mWWWTexInfoList[url].Height = tex.height;
	}

	public TexInfo GetHubInfoFromWWW(long uid, TexInfo defaultImg)
	{
		string url = HubProfileTexMgr.Instance.GetHubProfileImgName(uid);
		string info_url = HubProfileTexMgr.Instance.GetUrl(uid);

		// Entries are keyed by profile image name, not by uid, and share the cache with
		// GetInfoFromWWW.
		if(mWWWTexInfoList.ContainsKey(url))
		{
			return mWWWTexInfoList[url];
		}

		WWWTexInfo t = new WWWTexInfo(url, defaultImg);
		mWWWTexInfoList.Add(url, t);


		if(uid <  90000000000)	// 허브 유저만
		{
			List<long> uids = new List<long>();
			uids.Add(uid);
			HubProfileTexMgr.Instance.mHubCallback += RcvHubProfile;
			HUB2.RequestHUBUserProfile(uids, "HubUpdateCallback");
		}
		
		return t;
	}

	public void RcvHubProfile(List<long> uids)
	{
		// Each request adds one subscription, and each callback removes one before updating every
		// returned uid's friend profile with its country.
		HubProfileTexMgr.Instance.mHubCallback -= RcvHubProfile;
		foreach(long uid in uids)
		{
			// 하트비트에서만 처리하던 처리를 추가.
			FriendManager.Instance.SetFriendProf(uid, HubProfileTexMgr.Instance.GetCountry(uid) );
		}
	}

	public void ChangeHubImg(long uid, Texture tex)
	{
		string url = HubProfileTexMgr.Instance.GetHubProfileImgName(uid);
		string info_url = HubProfileTexMgr.Instance.GetUrl(uid);
		if(!mWWWTexInfoList.ContainsKey(url))
			return;

		mWWWTexInfoList[url].mDefaultImg = null;
		mWWWTexInfoList[url].Width = tex.width;
		mWWWTexInfoList[url].Height = tex.height;
	}

	public void LoadHubImg(long uid)
	{
		mCameraObj.LoadUIdImg(uid);
	}

	public bool IsBasicUITexture(string filename)
	{
		return BasicBundleList.Instance.IsBasicUITexture(filename);
	}
}
