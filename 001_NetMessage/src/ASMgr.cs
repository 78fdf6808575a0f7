using UnityEngine;
using System;
using System.IO;
using System.Collections;
using System.Collections.Generic;
using gs;

public class ASMgr : Singleton<ASMgr>
{
	private List<BundleRef>		mBundles	= new List<BundleRef>();
	private List<AssetBundle>		mAniFiles	= new List<AssetBundle>();
	private Dictionary<string,AssetBundle>	mTextures	= new Dictionary<string,AssetBundle>();
	private List<WWW>			mWWWs		= new List<WWW>();
	public bool					EnableDevice = true;

	private int mRetrySecond = 5;
	private string m_ErrorMsg = string.Empty;

	private string mVer;

	public string VerInfoTxt;
	private bool mVerInfoReadOK = false;

	private int mSelectedIndex;
	private int mCacheClean;

	private MonoBehaviour mOwner;

	private bool _mWWWError = false;

	private bool mbDownLoadBegin;
	
	public bool mWWWError
	{
		get
		{
			return _mWWWError;
		}		
		set
		{
			BGUIMgr.Instance.mError = value;
			_mWWWError = value;
		}
	}
	
	public string mErrorMsg
	{
		get
		{
			return m_ErrorMsg;
		}		
		set
		{
			if(!String.IsNullOrEmpty(value))
			{
				Debug.LogError("ErrorMsg : " + value);
			}
			m_ErrorMsg = value;
		}
	}
	
	public ASMgr()
	{
		LogManager.Instance.Log("version : " + SystemInfo.operatingSystem);
		LogManager.Instance.Log("IsIOSVerUpper(5.0) : "+IsIOSVerUpper(5.0f));
		LogManager.Instance.Log("DocumentsPath : "+DocumentsPath);
		mSelectedIndex = PlayerPrefs.GetInt("SelectedServerIndex", 0);
		mCacheClean = PlayerPrefs.GetInt("CacheCleanOpt", 0);
		LogManager.Instance.Log("[Patch] : SelectedIndex " + mSelectedIndex);
		LogManager.Instance.Log("[Patch] : CacheOpt " + mCacheClean);
		
		//유닐티가 캐쉬저장을 실패해 번들이 정상동작하지 않은 라이브러리 버그가 보고되어, 
		//버그가 해소될때까지 최초1회는 캐쉬를 정리하기로 한다.
		int iVerInfoURLFirstTime = PlayerPrefs.GetInt(VerInfoURL, 0);
		if(iVerInfoURLFirstTime == 0)
		{
			Caching.CleanCache();
			//최초실행 이후 이것을 한번 실행시키면 그뒤로는 더이상 실행이 되지 않는다.
			PlayerPrefs.SetInt(VerInfoURL, 1);
		}
		
		//번들 실패에 대한 대체방안. Caching.CleanCache()는 정상동작 시 오래 걸리기 때문에 항상 할 수 없음.
		if(mCacheClean != 0)
		{
			Caching.CleanCache();
		}

		AndroidJavaClass jc = new AndroidJavaClass(BuildInfo.GetPackageName()+".MainActivity");
		int versionCode = jc.CallStatic<int>("GetVersionCode");
		LogManager.Instance.LogUnity ("[jdoe] ASMgr >> versionCode : " + versionCode);

		var key = "firstRun-" + versionCode;

		var value = PlayerPrefs.GetString(key, "true");

		LogManager.Instance.Log ("[jdoe] CEngine - Init >> key : " + key);

		if (value == "true")
		{
			Caching.CleanCache ();
		}

		PlayerPrefs.SetString (key, "false");

		// 일단 2G.. 여유공간이 네이티브에서 얼마인지 알 수 없는 상태이기 때문에 기존 1G의 2배로.
		long maxCacheSize = 2147483648;
		Debug.Log("maximumAvailableDiskSpace : " + maxCacheSize);
		Caching.maximumAvailableDiskSpace = maxCacheSize;

	}


	public void ClearCacheDB()
	{
		ClearCachedbRecursively(DocumentsPath);
	}

	public static bool ClearCachedbRecursively(string root)
	{

		string path = root + "/Cache.db";

		bool res = File.Exists(path);

		if (res)
		{
			File.Delete(path);
			return true;
		}

		if (!Directory.Exists(root))
		{
			return false;
		}

		string[] dirs = Directory.GetDirectories(root);

		foreach (var dir in dirs)
		{
			res = ClearCachedbRecursively(dir);
			if (res)
			{
				return true;
			}
		}

		return false;
	}

	public static string DocumentsPath
	{
		get
		{
			if(Application.platform == RuntimePlatform.IPhonePlayer) {
				string info = Application.dataPath;
				
				info = info.Substring(0, info.Length - 5);
				
				int nIndex = info.LastIndexOf('/');
				info = info.Substring(0, nIndex);
				
				if(IsIOSVerUpper(5.0f)) {
					return info + "/Library/Caches";
				} else {
					return info + "/Documents";
				}
			}			
			else if(Application.platform == RuntimePlatform.Android)
			{
				return "jar:file://" + Application.dataPath + "/../Documents";
			}
			else {
				return Application.dataPath + "/../Documents";
			}
		}
	}
	
	public static bool IsIOSVerUpper(float aVer) {
		if(Application.platform == RuntimePlatform.IPhonePlayer) {
			try {
				string strVerInfo = SystemInfo.operatingSystem;
				//자료에 따르면 iPhone OS 다음에 공백도 들어가는 경우가 있다고 했지만, 실제 확인해 본 결과 안들어가던데...
				string strRemovedInfo = strVerInfo.Replace("iOS", string.Empty);
				
				float fVersion = -1f;
				if(strVerInfo.Equals(strRemovedInfo)) {
					strRemovedInfo = strVerInfo.Replace("iPhone OS", string.Empty);
				}
				
				strRemovedInfo = strRemovedInfo.Substring(0, strRemovedInfo.IndexOf('.'));
				
				float.TryParse(strRemovedInfo, out fVersion);
				
				Debug.Log("##### lVersion : " + fVersion + "###### ");
				
				if(fVersion >= aVer) {
					return true;
				}
			}
			catch(Exception e) {
				Debug.Log(e.ToString());
				
				if(Application.platform == RuntimePlatform.IPhonePlayer)
					return true;
				
				return false;
			}
		}
		
		return false;
	}
	
	public void StartPatch(MonoBehaviour mb)
	{
		mOwner = mb;
		
		if(CUtilPlugin.Instance.IsEnableDevice() == false)
		{
			//  발신 가능 디바이스가 아님. 리소스 패치를 진행시키지 않고 그대로 유지.
			EnableDevice = false;
			return;
		}
		
		BundleManager.Instance.StartBundle(DownloadComplete);
	}


	public void CheckPatch(MonoBehaviour mb)
	{
		mOwner = mb;
		mb.StartCoroutine(CheckVerInfo());
	}

	IEnumerator CheckVerInfo()
	{
		WWW www = new WWW(VerInfoURL + XMLName);
		
		yield return www;
		
		if (!string.IsNullOrEmpty(www.error))
		{
			mErrorMsg = LocalizedMgr.Instance.GetLocalText("DEFAULT_LOADTEXT_1");
			yield return new WaitForSeconds(mRetrySecond);
			mWWWError = true;
			yield return new WaitForSeconds(mRetrySecond);
			
			BGUIMgr.Instance.mError = false;
			mWWWError = false;

			yield return new WaitForSeconds(1);
			mOwner.StartCoroutine(CheckVerInfo());			
			yield break;
		}
		
		XMLDoc xml = new XMLDoc(www.text, true);
		System.Xml.XmlNodeList xnList2 = xml.SelectNodes("/db/Bundles/Asset");
		
		if (xnList2 == null || xnList2.Count == 0)
		{
			LogManager.Instance.LogWarning("CheckVerInfo() Exception1!:");
			
			yield return new WaitForSeconds(mRetrySecond);
			
			mErrorMsg = string.Format(LocalizedMgr.Instance.GetLocalText("DEFAULT_LOADTEXT_2"), 1);
			mWWWError = true;
			yield return new WaitForSeconds(mRetrySecond);
			
			BGUIMgr.Instance.mError = false;
			mWWWError = false;

			www.Dispose();
			mOwner.StartCoroutine(CheckVerInfo());
			yield break;
		}


		
		bool bParseError = false;

		int newVer = 0;
		try {

			foreach (System.Xml.XmlElement xe in xnList2)
			{
				string fileName = xe.Attributes["FileName"].Value;
				string type = xe.Attributes["ResourceType"].Value;
				int ver = int.Parse(xe.Attributes["Ver"].Value);
				string appver = xe.Attributes["AppVer"].Value;
				string os = xe.Attributes["Os"].Value;

				if( getOs() != os ) continue;

                if( CConst.CL_STR_VERSION_ != appver ) continue;

				if( fileName == "xmls" )
				{
					newVer = ver;
				}
			}

			if( CConst.XML_VER != newVer )
			{
                new UI_PatchFail(GuiManager.Instance.Canvas, LocalizedMgr.Instance.GetLocalText("SOURCECODE_698"));
				yield break;
			}

			else
			{
				mCheckOK = true;
				yield break;
			}
		}
		catch (System.Exception e) {
			LogManager.Instance.LogWarning("CheckVerInfo Exception2\r\n" + e);
			
			mErrorMsg = string.Format(LocalizedMgr.Instance.GetLocalText("DEFAULT_LOADTEXT_2"), 2);
			bParseError = true;
		}
		
		if (bParseError)
		{
			//오류 표시.
			yield return new WaitForSeconds(mRetrySecond);
			
			mWWWError = true;
			yield return new WaitForSeconds(mRetrySecond);
			
			BGUIMgr.Instance.mError = false;
			mWWWError = false;
			
			//에러났으니 재시도.
			mOwner.StartCoroutine(CheckVerInfo());
			yield break;
		}		
	}

	private bool mCheckOK;

	public bool CheckOK
	{
		get {return mCheckOK;}
		set {mCheckOK = value;}
	}

	public void SetIndex(int idx)
	{
		PlayerPrefs.SetInt("SelectedServerIndex", idx);
	}

	public void SetCacheCleatOpt(int opt)
	{
		PlayerPrefs.SetInt("CacheCleanOpt", opt);
	}


	public TextAsset GetAniFile(string fname)
	{
		fname = fname.Replace("TinyAni/","");
		TextAsset txt = mAniFiles[0].LoadAsset(fname) as TextAsset;
		return txt;
	}

	public TextAsset GetTextAsset(string fname)
	{
		// NMDestroy()에서 텍스트 에셋을 참조할 일이 있을 수 있는데 xmls 번들을 해제하면서 no seat 텍스트가 남아있어서 걸림. 
		if( XMLDoc.mXMLs.Count < 2 ) return null;

		TextAsset txt = XMLDoc.mXMLs[1].LoadAsset(fname) as TextAsset;
		if(txt != null){
			return txt;
		}
		
		return null;
	}

	public Texture GetTexture(string fname)
	{
		fname = fname.Replace("TexturesGUI/","");
		fname = fname.Replace("Font/","");
		fname = fname.Replace("UITextures/Original/","");

		if( mTextures.ContainsKey(fname) )
		{
			return mTextures[fname].LoadAsset(fname) as Texture;
		}

		if( mTextures.ContainsKey("Bundle_UITextures") )
		{
			AssetBundle assetBundle = mTextures["Bundle_UITextures"];
			if( assetBundle.Contains(fname) )
			{
				return assetBundle.LoadAsset(fname) as Texture;
			}
		}

		return null;
	}

	public void OnGUI()
	{
		float progress = 0.0f;
		GUIStyle style = new GUIStyle(GUI.skin.label);
		style.normal.textColor = new Color(1.0f, 0.0f, 0.0f);

		for( int i=0 ; i<mWWWs.Count ; i++ )
		{
			progress += mWWWs[i].progress;
		}

		if( mWWWs.Count > 0 )
		{
			progress = progress / (float)mWWWs.Count;
			progress = progress * 100.0f;
		}
		
		string title = "Downloading";
		
		for( int i=0 ; i<(int)progress ; i++ )
		{
			title += ".";
		}

		title += "  ";
		Rect r = new Rect(0, Screen.height - 20, Screen.width, 20);
#if !UNITY_METRO
		if( !mWWWError ) GUI.Label(r, "" + (int)progress + "%");
#endif
	}

	private void LoadBundles ()
	{
		mErrorMsg = string.Empty;
		mWWWError = false;
		
		if( mBundles.Count > 0 )
		{
			mbDownLoadBegin = true;
			mOwner.StartCoroutine(LoadBundle(mBundles[0]));
		}
		else
		{
			DownloadComplete();
		}
	}

	private string ServerURL
	{
		get
		{
			return VerInfoURL + "android";
		}
	}

	#region ResourceServerInformation
	public string VerInfoURL
	{
		get 
		{
			string URL = CDNChecker.Instance.mUrl;
			return URL;
		}
	}
	
	public string XMLName
	{
		get
		{
			return string.Format("{0}?p={1}",CDNChecker.Instance.mFileName, System.DateTime.Now.Ticks);
		}
	}
	#endregion ResourceServerInformation
	
	IEnumerator LoadBundle(BundleRef bundleRef)
	{
		while (!Caching.ready) 
			yield return null;
		
		string url;
		if( bundleRef.Url == string.Empty ) url = ServerURL;
		else url = bundleRef.Url;
		
		LogManager.Instance.Log("[Patch] : FileName -> " + url + bundleRef.Name + ".unity3d");
		LogManager.Instance.Log("[Patch] : Version -> " + bundleRef.Ver);
		
		if(Caching.IsVersionCached(url + bundleRef.Name + ".unity3d", bundleRef.Ver))
		{
			LogManager.Instance.Log(bundleRef.Name + " Load from Memory -> ver " + bundleRef.Ver);
		}
		else
		{
			LogManager.Instance.Log(bundleRef.Name + " Load from WWW -> ver " + bundleRef.Ver);
		}
		WWW www = WWW.LoadFromCacheOrDownload(url + bundleRef.Name + ".unity3d", bundleRef.Ver, bundleRef.CRC);
		
		yield return www;

		
		if (!string.IsNullOrEmpty(www.error))
		{
			LogManager.Instance.LogUnityError("[jdoe] LoadBundle >> LoadFromCacheOrDownload error. bundleName : " + bundleRef.Name + ".unity3d");
			LogManager.Instance.LogUnityError("[jdoe] LoadBundle error " + www.error);
			mWWWError = true;
			mErrorMsg = string.Format(LocalizedMgr.Instance.GetLocalText("DEFAULT_LOADTEXT_3"), bundleRef.Name + "." + bundleRef.Ver);
			yield return new WaitForSeconds(mRetrySecond);
			mWWWError = false;
			yield return new WaitForSeconds(mRetrySecond);
			
			mOwner.StartCoroutine(LoadVerInfo());			
			
			yield break;
		}
		
		LogManager.Instance.Log ("[jdoe] LoadBundle >> LoadFromCacheOrDownload. bundleName : " + bundleRef.Name + ".unity3d");
		LogManager.Instance.Log ("[jdoe] LoadBundle success");
		mWWWs.Add(www);
		
		if (bundleRef.ResourceType == "2dani")
		{
			mAniFiles.Add(www.assetBundle);
		}
		else if (bundleRef.ResourceType == "texture")
		{
			if (www.assetBundle == null)
			{
				LogManager.Instance.LogError("texture bundle error : " + bundleRef.Name);			
			}
			else
			{
				mTextures.Add(bundleRef.Name, www.assetBundle);
			}
		}
		else if(bundleRef.ResourceType == "xmlscript")
		{
			XMLDoc.mXMLs.Add(www.assetBundle);
			//서버에 올라온 ver가 클라의 번들과 다르면 패치창에서 처음부터 다시 진행하도록 하여 이 부분으로 들어오면 보통은 안된다.
			if(bundleRef.Name == "xmls")
			{
				CConst.XML_VER = bundleRef.Ver;
			}
		}

		mErrorMsg = string.Empty;
		mWWWError = false;
		mBundles.Remove(bundleRef);
		LoadBundles();
		
		if(Caching.IsVersionCached(url + bundleRef.Name + ".unity3d", bundleRef.Ver))
		{
			Caching.MarkAsUsed(url + bundleRef.Name + ".unity3d", bundleRef.Ver);
		}
	}

	string getOs(){
		return "android";
	}
	
	void ClearBundles()
	{
		mBundles.Clear();
		mAniFiles.Clear();
		mTextures.Clear();
		XMLDoc.mXMLs.Clear();

		foreach (WWW www in mWWWs)
		{
			if (www.assetBundle != null)
			{
				www.assetBundle.Unload(true);
			}
			www.Dispose();
		}
		mWWWs.Clear();
		System.GC.Collect();
	}

	IEnumerator LoadVerInfo()
	{			
		mbDownLoadBegin = false;
		ClearBundles();

		WWW www = new WWW(VerInfoURL + XMLName);

		LogMgrEX.Instance.AddLog(string.Format("LoadVerInfo : {0} + {1}", VerInfoURL, XMLName ),"verinfo");

		yield return www;
		LogMgrEX.Instance.AddLog(string.Format("LoadVerInfo : www.url =  {0}", www.url ),"verinfo");
		
		if (!string.IsNullOrEmpty(www.error))
		{
			mErrorMsg = LocalizedMgr.Instance.GetLocalText("DEFAULT_LOADTEXT_1");
			yield return new WaitForSeconds(mRetrySecond);
			mWWWError = true;
			
			yield return new WaitForSeconds(mRetrySecond);
			
			BGUIMgr.Instance.mError = false;
			mWWWError = false;
			
			yield return new WaitForSeconds(1);
			mOwner.StartCoroutine(LoadVerInfo());			
			yield break;
		}
		
		VerInfoTxt = www.text;

		string[] lines = VerInfoTxt.Split('\n');

		foreach (var s in lines) {
			LogMgrEX.Instance.AddLog( s, "verinfo" );
		}

		XMLDoc xml = new XMLDoc(www.text, true);
		System.Xml.XmlNodeList xnList2 = xml.SelectNodes("/db/Bundles/Asset");
		
		if (xnList2 == null || xnList2.Count == 0)
		{
			LogManager.Instance.LogWarning("LoadVerInfo() Exception1!:");
			yield return new WaitForSeconds(mRetrySecond);
			
			mErrorMsg = string.Format(LocalizedMgr.Instance.GetLocalText("DEFAULT_LOADTEXT_2"), 1);
			mWWWError = true;
			yield return new WaitForSeconds(mRetrySecond);
			
			BGUIMgr.Instance.mError = false;
			mWWWError = false;
			
			www.Dispose();
			mOwner.StartCoroutine(LoadVerInfo());
			yield break;
		}
		
		bool bParseError = false;
		try
		{
			foreach (System.Xml.XmlElement xe in xnList2)
			{
				string fileName = xe.Attributes["FileName"].Value;
				string type = xe.Attributes["ResourceType"].Value;
				int ver = int.Parse(xe.Attributes["Ver"].Value);
				string url = xe.Attributes["Url"].Value;
				string appver = xe.Attributes["AppVer"].Value;
				string os = xe.Attributes["Os"].Value;

				System.Xml.XmlAttribute attr = xe.Attributes["CRC"];
				uint crc = 0;
				if( attr != null )
				{
					uint.TryParse(attr.Value, out crc);
				}
				
				if (appver == CConst.CL_STR_VERSION_)
				{
					if( os == getOs() )
					{
						mBundles.Add(new BundleRef(fileName, type, ver, url, crc));
					}
				}
				
			}	
		}
		catch (System.Exception e)
		{
			LogManager.Instance.LogWarning("LoadVerInfo Exception2\r\n" + e);			
			
			mErrorMsg = string.Format(LocalizedMgr.Instance.GetLocalText("DEFAULT_LOADTEXT_2"), 2);
			bParseError = true;
		}
		
		if (bParseError)
		{
			//오류 표시.
			yield return new WaitForSeconds(mRetrySecond);
			
			mWWWError = true;
			yield return new WaitForSeconds(mRetrySecond);
			
			BGUIMgr.Instance.mError = false;
			mWWWError = false;
			
			//에러났으니 재시도.
			mOwner.StartCoroutine(LoadVerInfo());
			yield break;
		}
		
		//번들 로딩
		LoadBundles();
	}
	private void DownloadComplete()
	{
		mbDownLoadBegin = true;
		
		if( mBundles.Count == 0 )
		{
			DownloadAdded();
		}
	}
	
	public AsyncOperation m_async;
	public float m_Progress;

	public void LoadLevel(string name)
	{
		if( m_async != null ) return;

		mOwner.StartCoroutine(LoadSc(name));
	}
	
	public IEnumerator LoadSc(string name)
	{
		m_async = Application.LoadLevelAsync(name);
		while (!m_async.isDone) {
			
			m_Progress = m_async.progress;
			
			LogManager.Instance.Log("jroe] LoadSc Progress : " + m_Progress);
			
			yield return true;
		}
		
		if ( m_async.isDone )
		{
			m_Progress = 0.99f;
			
			yield return true;
		}

		yield return m_async;
	}
	
	private void DownloadAdded()
	{
		
	}

	public bool DownloadCompleteCheck()	
	{
		if( mbDownLoadBegin && mBundles.Count == 0 )
		{
			return true;
		}
		
		return false;
	}	
}
