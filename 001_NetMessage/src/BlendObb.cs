using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class BlendObb
{
	private static string expPath = null;	// 확장 파일 주소
	private static int versionCode = 0;		// 버전 코드, 확장 파일과 앱이 서로 연결되어 있는지 확인하기 위한 코드 
	private static string mainPath=null;	// main파일 주소
	private static string patchPath=null;	// patch파일 주소
	private static WWW www = null;
	private static eObbName currentObb;
	private static eSceneName currentScene;
	
	public static eLoadingProgress pState = eLoadingProgress.Max;	// 로딩 상태, 각 signal별로 로딩 타입이 다르니 현재 사용중인 스테이트대로 로딩모듈을 처리하면 되겠음.

	/// <summary>
	/// //최초에 한번 호출 해서 expPath, versionCode 를 얻어옴.
	/// </summary>
	public static void Initialize()
	{
		Singleton<LogManager>.Instance.LogUnity("Initialize #1");
		expPath = GooglePlayDownloader.GetExpansionFilePath();
		versionCode = GooglePlayDownloader.GetVersionCode();
		Singleton<LogManager>.Instance.LogUnity(  "expPath : " + expPath);
		Singleton<LogManager>.Instance.LogUnity(  "versionCode : " + versionCode);
		
		if(!GooglePlayDownloader.IsExistsMainOBB(expPath) || !GooglePlayDownloader.IsExistsPatchOBB(expPath) )
		{
			//파일이 복제 되어 있지 않다면 Obb로부터 fetch작업 수행 필요
			GooglePlayDownloader.FetchOBB();
		}
		Singleton<LogManager>.Instance.LogUnity("Initialize #2");
	}
	
	public static void StartLoad( MonoBehaviour mb )
	{
		Singleton<LogManager>.Instance.LogUnity("StartLoad #1");
	    mb.StartCoroutine(LoadMainObb());
		Singleton<LogManager>.Instance.LogUnity("StartLoad #2");
	}
	
	protected static void InitPath(){
		mainPath = GooglePlayDownloader.GetMainOBBPath(expPath);
		patchPath = GooglePlayDownloader.GetPatchOBBPath(expPath);
		Singleton<LogManager>.Instance.LogUnity("mainPath : " + mainPath);
		Singleton<LogManager>.Instance.LogUnity("patchPath : " + patchPath);
	}
		
	public static IEnumerator LoadMainObb()
	{
		
		string uri = null;
		string bundleName = null;
		pState = eLoadingProgress.start;
		while (!Caching.ready)
		{
			yield return null;
		}

		InitPath();
		pState = eLoadingProgress.Load;
		
		CUtil.Instance.SetWakeLock(true);	//켜져 있도록 한다.
		currentObb = eObbName.main;
		uri = "file://" + mainPath;
		Singleton<LogManager>.Instance.LogUnity("main file uri : " + uri);
		www = WWW.LoadFromCacheOrDownload(uri,  versionCode);
		yield return www;
		
		if(www.error != null)
		{
			Singleton<LogManager>.Instance.LogUnity("www error (main) : " + www.error);
		}
		www = null;
		
		Resources.UnloadUnusedAssets();
		
		currentObb = eObbName.patch;
		for(int i = (int)eSceneName.mm; i < (int)eSceneName.Max; i++ )
		{
			currentScene = (eSceneName)i;
			bundleName = ( ((eSceneName)i) ) + ".unity3d";
			uri = "jar:file://" + GooglePlayDownloader.GetPatchOBBPath(expPath) + "!/" + bundleName;

			www = null;
			www = WWW.LoadFromCacheOrDownload(uri, versionCode);
			yield return www;
			
			if(www.error != null) {
				Singleton<LogManager>.Instance.LogUnityError("[les] LoadBundle bundleName : " + bundleName);
				Singleton<LogManager>.Instance.LogUnityError("[les] LoadBundle error " + www.error);
			}
		}
		
		currentObb = eObbName.Max;
		currentScene = eSceneName.Max;
		
		pState = eLoadingProgress.End;
		
		www = null;
		Resources.UnloadUnusedAssets();
	
		CUtil.Instance.SetWakeLock(false);//다시 꺼질 수 있도록 한다

	}
	
	public static float GetPercentageProgress()
	{
		return 100 * GetProgress();
	}
	
			
	//전체 bundle 로딩에 사용하는 메서드.
	public static float GetProgress()
	{
		const float BIG = 0.3f;
		const float SMALL = 1 - BIG;
		float percent = 0f;

		if( currentObb == default(eObbName) && currentScene == default(eSceneName) )
			return 0f;
		
		if( currentObb == eObbName.main )
		{
			if( www == null)	
				return 0f;		
			return BIG * www.progress;
		}
		else
		{
			percent += BIG;
			
			if( currentObb == eObbName.patch )
			{
				const int nScene = ( (int)eSceneName.Max - (int)eSceneName.mm );		// 12				
				percent += SMALL * ( (int)currentScene - (int)eSceneName.mm ) / nScene;				
				if( www != null )
					percent += SMALL * www.progress / nScene;
				return percent;
			}
		}
		return 1f;
	}
	
	public static void OnGUI()
	{
		#if UNITY_EDITOR
		GUILayout.Label("curr:" + currentObb.ToString() + "|" + currentScene.ToString()  + "|" + pState.ToString() );
		GUILayout.Label("main1:" + mainPath );
		GUILayout.Label("main2:" + "jar:file://" + mainPath + "!/" + currentScene + ".unity3d" );
		
		GUILayout.Label("patc1:" + patchPath );
		GUILayout.Label("patc2:" + "jar:file://" + patchPath + "!/" + currentScene + ".unity3d" );

		GUILayout.Label("info:" + versionCode.ToString());
		#endif
	}
	
	public static bool IsLoaded()
	{
		if( currentScene == eSceneName.Max )		// currentScene이 Max가 되면 로딩이 완료됨
			return true;

		return false;
	}
	
	public static eObbName GetCurrentObb()
	{
		return currentObb;
	}
}
