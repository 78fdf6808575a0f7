/*
 * Loads the game's asset bundles out of the main expansion file and serves resources from them.
 * InitBundleNameDic stores the MonoBehaviour that runs the coroutines, fills the id-to-name table
 * and sets the pending-bit sum, then starts a probe load of one bundle; whatever the probe gives,
 * LoadBundleAll follows and walks the ids by doubling, loading each bundle through Unity's cache.
 * Bundles with ids below C000 keep their WWW in wwwDic so LoadObbResource can pull assets from
 * them by path prefix, falling back to Resources.Load. GetProgress and IsLoaded read the shared
 * static state for the loading screen.
 */
using System;
using System.IO;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Loads the asset bundles in the main expansion file one at a time, tracks progress, and deletes
/// the main file once all of them have loaded.
/// </summary>
public class ObbLoader
{
	private static string mainPath = string.Empty;
	private static string patchPath = string.Empty;

	/// <summary>
	/// Keyed by bundle file name; holds only bundles whose ids are below C000 and that loaded
	/// without error. Entries are never removed, so these WWW objects and their bundles stay alive
	/// for LoadObbResource.
	/// </summary>
	private static Dictionary<string, WWW> wwwDic = new Dictionary<string, WWW>();
	/// <summary>
	/// Bitmask of bundles not yet loaded. Each eBundleID value is assumed to be a single bit,
	/// and 17 bundles give 2^17-1 = 131071.
	/// </summary>
	private static int nSumOfBID;
	/// <summary>
	/// Maps each bundle id to its file inside the main expansion file; filled by InitBundleNameDic
	/// and read by both the load loop and GetBundleName.
	/// </summary>
	private static Dictionary<eBundleID, string> bundleNameDic = new Dictionary<eBundleID, string>();
	private static bool _bSceneLoginState = false;
	/// <summary>
	/// Bundle now being loaded; GetProgress counts every power-of-two id below it as finished.
	/// </summary>
	private static eBundleID currentBID = eBundleID.Max;
	/// <summary>
	/// Request in flight; GetProgress adds its fractional progress while it is non-null.
	/// </summary>
	private static WWW mainWWW;
	
	public static eProgState pState = eProgState.Max;
	public static float progress = 0.0f; //진행도.
	/// <summary>
	/// Divisor for GetProgress: each bundle is worth 100/nBundle percent, 6.25 with 16.
	/// </summary>
	public static int nBundle = 16;

	public static MonoBehaviour mMono=null;
	public static UI_LoadingProgress mUILoading=null;
	

	//번들별로 ID를 정의 해 놓기 위한 테이블
	public static void InitBundleNameDic(MonoBehaviour mono)
	{
        Singleton<LogManager>.Instance.TestLog("============================================================");
		Singleton<LogManager>.Instance.TestLog("[les] InitBundleNameDic start");
        Singleton<LogManager>.Instance.TestLog("============================================================");

		// Kept for FirstAssetBundleLoad, which hands it on to LoadWholeAssetBundle.
		mMono = mono;
		
		// Dictionary.Add throws ArgumentException on a repeated key, so this method must run only
		// once per process.
		bundleNameDic.Add(eBundleID.Sound, "AssetbundleSound.unity3d");
		bundleNameDic.Add(eBundleID.Texture_, "AssetbundleTexture.unity3d");
		bundleNameDic.Add(eBundleID.UITexture_Original, "AssetbundleUITexture_Original.unity3d");
		bundleNameDic.Add(eBundleID.UITexture_Original_country, "AssetbundleUITexture_Original_country.unity3d");
		bundleNameDic.Add(eBundleID.Prefab, "AssetbundlePrefabs.unity3d");
		
		bundleNameDic.Add(eBundleID.C000, "C000.unity3d");
		bundleNameDic.Add(eBundleID.C010, "C010.unity3d");
		bundleNameDic.Add(eBundleID.C020, "C020.unity3d");
		bundleNameDic.Add(eBundleID.C021, "C021.unity3d");
		bundleNameDic.Add(eBundleID.C030, "C030.unity3d");
		bundleNameDic.Add(eBundleID.C031, "C031.unity3d");
		bundleNameDic.Add(eBundleID.C040, "C040.unity3d");
		bundleNameDic.Add(eBundleID.C041, "C041.unity3d");
		bundleNameDic.Add(eBundleID.C050, "C050.unity3d");
		bundleNameDic.Add(eBundleID.C051, "C051.unity3d");
		bundleNameDic.Add(eBundleID.C060, "C060.unity3d");
		bundleNameDic.Add(eBundleID.C070, "C070.unity3d");
		
		nSumOfBID = (int)(Mathf.Pow(2,17) -1);//131071;
        Singleton<LogManager>.Instance.TestLog("[les] InitBundleNameDic >> nSumOfBID : " + nSumOfBID);

		CheckCashData();
	}
	
	//옵븨파일
	public static bool CheckObbfile()
	{
		string expPath = GooglePlayDownloader.GetExpansionFilePath();

		// Starts a fetch only when the main expansion file is missing; the fetch is not awaited
		// and the result is always true.
		if(!GooglePlayDownloader.IsExistsMainOBB(expPath))
		{
			//파일이 복제 되어 있지 않다면 Obb로부터 fetch작업 수행 필요
			GooglePlayDownloader.FetchOBB();
		}
		return true;
	}
	
	// 최초 실행시 에셋번들 첫번째 꺼 로드 해 본 후 실패 하면 옵븨 ㄱ.
	public static bool CheckCashData()
	{	
		// Returns as soon as the coroutine is started, before the probe load has run, so true says
		// nothing about the load.
		mMono.StartCoroutine(FirstAssetBundleLoad());
		return true;
	}
	
	/// <summary>
	/// Probes the cache by loading the country UI bundle first; on error it asks for the expansion
	/// file to be fetched. Either way it then starts the full load.
	/// </summary>
	private static IEnumerator FirstAssetBundleLoad()
	{
		
		const string bundleName = "AssetbundleUITexture_Original_country.unity3d"; // 리스트가 최초 로드 될 에셋번들
		string expPath = GooglePlayDownloader.GetExpansionFilePath();
		Singleton<LogManager>.Instance.TestLog("[les] expPath : " + expPath);

		// This local hides the static mainPath, so the probe path is not visible to other members.
		string mainPath = "jar:file://" + GooglePlayDownloader.GetMainOBBPath(expPath) + "!/" + bundleName;
		if(mainPath.Equals("null") || mainPath.Equals(string.Empty))
		{
			CUtil.Instance.SetWakeLock(false);
 			yield break;
		}
		
		Singleton<LogManager>.Instance.TestLog("[les] FirstAssetBundleLoad mainPath : " + mainPath);
		Singleton<LogManager>.Instance.TestLog("[les] FirstAssetBundleLoad GetVersionCode : " + GooglePlayDownloader.GetVersionCode());
		mainWWW = null;
		// LoadFromCacheOrDownload keys its cache by URL and version, so a new version code loads
		// the bundle again instead of reusing the cached copy.
		mainWWW = WWW.LoadFromCacheOrDownload(mainPath, GooglePlayDownloader.GetVersionCode());
		yield return mainWWW;
        if(mainWWW.error != null) {
			Singleton<LogManager>.Instance.LogUnityError("[les] FirstAssetBundleLoad bundleName : " + bundleName);
			Singleton<LogManager>.Instance.LogUnityError("[les] FirstAssetBundleLoad error " + mainWWW.error);
			CheckObbfile();
		}
		else {
			Singleton<LogManager>.Instance.TestLog("[les] FirstAssetBundleLoad bundleName : " + bundleName);
			Singleton<LogManager>.Instance.TestLog("[les] FirstAssetBundleLoad success");
			// The probe's WWW is released here; LoadBundleAll loads this bundle again in its own
			// pass.
			mainWWW.Dispose();
			mainWWW = null;
		}
		LoadWholeAssetBundle(mMono);
	}
	
	// 전체 에셋번들 로드를 수행.
	public static void LoadWholeAssetBundle(MonoBehaviour mono)
	{
		// pState moves from start to Load once Caching is ready, and to End after the loop.
		pState = eProgState.start;
		LoadAssetBundleAll( mono );
	}
	
	public static void LoadAssetBundleAll( MonoBehaviour mono )
	{
		mono.StartCoroutine( LoadBundleAll() );
	}
	
	
	private static IEnumerator LoadBundleAll()
	{
		Singleton<LogManager>.Instance.TestLog("[les] LoadBundleAll start");
		// The wake lock stays on for the whole pass and is turned off at the end and on the early
		// exit.
		CUtil.Instance.SetWakeLock(true);
		
		mUILoading = new UI_LoadingProgress();
	
		// Caching must be ready before LoadFromCacheOrDownload can use the cache.
		while (!Caching.ready)
		{
			yield return null;
		}
		pState = eProgState.Load;
		
		int nBit = (int)eBundleID.Sound;		// 최소단위 1쯤 되겠습니다.
		// Ids are walked as powers of two, from Sound up to Max, so every id on that path must be
		// a key of bundleNameDic or the lookup throws KeyNotFoundException.
		while(nBit < (int)eBundleID.Max)
		{
			currentBID = (eBundleID)nBit;
			string bundleName = bundleNameDic[(eBundleID)nBit];
			string expPath = GooglePlayDownloader.GetExpansionFilePath();
	        Singleton<LogManager>.Instance.TestLog("[les] expPath : " + expPath);


			mainPath = "jar:file://" + GooglePlayDownloader.GetMainOBBPath(expPath) + "!/" + bundleName;
			if(mainPath == "null" ) {
				CUtil.Instance.SetWakeLock(false);
 				yield break;
			}
	        Singleton<LogManager>.Instance.TestLog("[les] LoadBundle mainPath : " + mainPath);
	        Singleton<LogManager>.Instance.TestLog("[les] LoadBundle GetVersionCode : " + GooglePlayDownloader.GetVersionCode());
		
			mainWWW = null;
			mainWWW = WWW.LoadFromCacheOrDownload(mainPath, GooglePlayDownloader.GetVersionCode());
			yield return mainWWW;
	        if(mainWWW.error != null) {
				Singleton<LogManager>.Instance.LogUnityError("[les] LoadBundle bundleName : " + bundleName);
				Singleton<LogManager>.Instance.LogUnityError("[les] LoadBundle error " + mainWWW.error);
			}
			else {
				Singleton<LogManager>.Instance.TestLog("[les] LoadBundle bundleName : " + bundleName);
				Singleton<LogManager>.Instance.TestLog("[les] LoadBundle success");
				// Only ids below C000 keep their WWW for LoadObbResource; the higher ids are
				// loaded into the cache and their WWW dropped. wwwDic.Add throws on a repeated
				// name, so this pass must not run twice.
				if(nBit < (int)eBundleID.C000 )
				{
					wwwDic.Add(bundleName, mainWWW);
				}
				mainWWW = null;
			}
			// Clears this bundle's bit only when the load succeeded (mainWWW is reset to null only
			// on success), so IsLoaded shows whether the bundles actually loaded.
			foreach(KeyValuePair<eBundleID, string> extract in bundleNameDic)
			{
				if(extract.Value == bundleName && mainWWW == null)
				{
					Singleton<LogManager>.Instance.TestLog("[les] nSumOfBID - pair.Key >> key :  " + extract.Key );
					// Subtracting the id clears one bit because each id is a single bit met once
					// per pass; an id of 4 takes 131071 to 131067.
					nSumOfBID = nSumOfBID - (int)extract.Key;
				}
			}
			// Doubling steps to the next single-bit id; an id that is not a power of two is never
			// visited.
			nBit *= 2;
		}
		
		pState = eProgState.End;
		CUtil.Instance.SetWakeLock(false);
		

        // 맨 마지막에 main obb 파일 삭제
        string expPathc = GooglePlayDownloader.GetExpansionFilePath();
        // Builds the name main.<versionCode>.<package>.obb in the expansion directory; version 12
        // gives .../main.12.<package>.obb.
        string _ObbFileName = expPathc + "/main." + GooglePlayDownloader.GetVersionCode() + "." + BuildInfo.GetPackageName() + ".obb";

        // The file is deleted only after every bit is cleared; one failed bundle keeps it for the
        // next run.
        if (nSumOfBID == 0 && File.Exists(_ObbFileName))
        {
            Singleton<LogManager>.Instance.LogUnity("File.Exists(expPath) == true");
            File.Delete(_ObbFileName);
        }
        else
        {
            Singleton<LogManager>.Instance.LogUnity("File.Exists(expPath) == false");
        }

		// Frees assets no longer referenced; the bundles held in wwwDic stay loaded.
		Resources.UnloadUnusedAssets();
	}
	
	public static UnityEngine.Object LoadObbResource(string resPath)
	{
		// The last path segment is the asset name inside the bundle: "Textures/ui/icon" gives
		// resName "icon" and the Texture_ bundle.
		string[] strarr = resPath.Split('/');
		string resName = strarr[strarr.Length - 1];
		
		string bundleName = GetBundleName(resPath);
		if(bundleName == null)
		{
			UnityEngine.Object _obj = Resources.Load(resPath);
			
			return _obj;
		}
		
		// A bundle that has not loaded yet, failed, or has an id of C000 or above has no entry, so
		// the path falls back to Resources.Load.
		if(!wwwDic.ContainsKey(bundleName))
		{
			UnityEngine.Object _obj = Resources.Load(resPath);
			
			return _obj;
		}
		WWW www = wwwDic[bundleName];

		if(www == null)
		{
			Singleton<LogManager>.Instance.LogUnityError("[les] LoadObbResource >> www null");
			Singleton<LogManager>.Instance.LogUnityError("[les] LoadObbResource >> bundleName : " + bundleName);
			return null;
		}

		// A missing asset returns null without trying Resources.Load.
		if( !www.assetBundle.Contains(resName) ) 
		{
			Singleton<LogManager>.Instance.LogUnityError("[les] LoadObbResource >> assetBundle.Contains false");
			Singleton<LogManager>.Instance.LogUnityError("[les] LoadObbResource >> resName : " + resName);
			Singleton<LogManager>.Instance.LogUnityError("[les] LoadObbResource >> resPath : " + resPath);
			return null;
		}
		
		UnityEngine.Object obj = www.assetBundle.Load(resName);
		return obj;
	}

	/// <summary>
	/// Chooses the bundle by a case-sensitive prefix of resPath; a null result sends
	/// LoadObbResource to Resources.Load.
	/// </summary>
	private static string GetBundleName(string resPath)
	{
		// No trailing slash here, so any path that starts with "Sound", such as "Sounds/x", goes
		// to the Sound bundle.
		if( string.Compare(resPath, 0 , "Sound", 0, "Sound".Length) == 0 ) {
			if(!bundleNameDic.ContainsKey(eBundleID.Sound)){
				Singleton<LogManager>.Instance.LogUnity("GetBundleName >> resPath : " + resPath);
				Singleton<LogManager>.Instance.LogUnity("bundleNameDic key null.");
				Singleton<LogManager>.Instance.LogUnity("key : " + eBundleID.Sound );
				return null;
			}
			return bundleNameDic[eBundleID.Sound];
		}
		
		if( string.Compare(resPath, 0 , "Textures/", 0, "Textures/".Length) == 0 ) {
			if(!bundleNameDic.ContainsKey(eBundleID.Texture_)){
				Singleton<LogManager>.Instance.LogUnity("GetBundleName >> resPath : " + resPath);
				Singleton<LogManager>.Instance.LogUnity("bundleNameDic key null.");
				Singleton<LogManager>.Instance.LogUnity("key : " + eBundleID.Texture_ );
				return null;
			}
			return bundleNameDic[eBundleID.Texture_];
		}
		
		// The country prefix is tested before "UITextures/Original", which is a prefix of it; in
		// the other order every country path would map to the Original bundle.
		if( string.Compare(resPath, 0 , "UITextures/Original/country", 0, "UITextures/Original/country".Length) == 0 ) {
			if(!bundleNameDic.ContainsKey(eBundleID.UITexture_Original_country)){
				Singleton<LogManager>.Instance.LogUnity("GetBundleName >> resPath : " + resPath);
				Singleton<LogManager>.Instance.LogUnity("bundleNameDic key null.");
				Singleton<LogManager>.Instance.LogUnity("key : " + eBundleID.UITexture_Original_country );
				return null;
			}
			return bundleNameDic[eBundleID.UITexture_Original_country];
		}
		
		if( string.Compare(resPath, 0 , "UITextures/Original", 0, "UITextures/Original".Length) == 0 ) {
			if(!bundleNameDic.ContainsKey(eBundleID.UITexture_Original)){
				Singleton<LogManager>.Instance.LogUnity("GetBundleName >> resPath : " + resPath);
				Singleton<LogManager>.Instance.LogUnity("bundleNameDic key null.");
				Singleton<LogManager>.Instance.LogUnity("key : " + eBundleID.UITexture_Original );
				return null;
			}
			return bundleNameDic[eBundleID.UITexture_Original];
		}
		
		// Lowercase only: "Prefabs/x" does not match and falls through to null.
		if( string.Compare(resPath, 0 , "prefabs/", 0, "prefabs/".Length) == 0 ) {
			if(!bundleNameDic.ContainsKey(eBundleID.Prefab)){
				Singleton<LogManager>.Instance.LogUnity("GetBundleName >> resPath : " + resPath);
				Singleton<LogManager>.Instance.LogUnity("bundleNameDic key null.");
				Singleton<LogManager>.Instance.LogUnity("key : " + eBundleID.Prefab );
				return null;
			}
			return bundleNameDic[eBundleID.Prefab];
		}
		
		return null;
	}
	
	public static bool IsLoaded()
	{
		// This becomes true once all 17 bits have been cleared, that is, every bundle loaded.
		if(nSumOfBID == 0)
			return true;
				
		return false;
	}
	
	public static bool bSceneLoginState
	{
		get { return _bSceneLoginState; }
		set { _bSceneLoginState = value; }
	}
	
	public static string ConvertResName(string resPath)
	{
		string defaultLoadPath = "Assets/resources/";
		// Drops the first 17 characters, the length of "Assets/resources/", without checking that
		// they match: "Assets/resources/prefabs/x" gives "prefabs/x", and a shorter string makes
		// Substring throw ArgumentOutOfRangeException.
		return resPath.Substring(defaultLoadPath.Length, resPath.Length-defaultLoadPath.Length);
	}

	public static float GetProgress()
	{
		// Each bundle before currentBID counts in full as i steps 1, 2, 4 and so on below it: with
		// currentBID 8 it counts three, 3 x 6.25 = 18.75, then adds 6.25 x the current request's
		// progress.
		float nSize = 100.0f/nBundle;
		float ret = 0.0f;
	
		for(int i=1; i< (int)currentBID; i=i*2)
	 	{
			ret = ret + nSize;
		}
		
		if(mainWWW != null) {	
			ret += nSize * mainWWW.progress;
		}
		
		// The sum can pass 100 when more bits lie below currentBID than nBundle, so it is capped.
		if(ret >= 100.0f)
			ret = 100.0f;
		
		return ret;
	}
}
