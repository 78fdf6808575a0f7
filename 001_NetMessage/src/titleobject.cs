/*
 * Drives the startup screen before the title scene. On its first Update it connects once to a link
 * server, and after that it pumps the network every frame. Everything else waits for the CDN
 * checker's DownLoadOK flag: touch or left click then either quits on an unsupported device or
 * clears error flags, and each frame it tries LoadGameTitleScene. That load goes ahead only once
 * the intro background is ready and the download is complete. OnGUI also draws the version label
 * in the bottom-right corner.
 */
using UnityEngine;
using gs;
using System;

public class titleobject : MonoBehaviour {
	private int ggg;
	private GameObject mUIBGCamera;

	//LoadLevel을 호출하기전 최소한 logo와 slate이미지를 최소한 보여준다.
	private float showSplashTime = 0f;
	[SerializeField] private GUIStyle m_VersionStyle = new GUIStyle();
	private bool mStartLink;

	// JavaClass
	private AndroidJavaClass m_jcMainActivity = null;
	private AndroidJavaObject mCurrentActivity = null;

	void Awake() 
	{
		// 가장 먼저 찍혀야하는 Game Log. 만약 이 로그 이전에 찍히는 Game Log가 있다면 Source Code 를 확인해 볼 것!!
		Debug.Log("!!!!!!!!!!!!!!! Warning");
		Debug.Log("It has to be the first game log (not system log). If there is some game log before this, please check source code");
		Debug.Log("## SystemInfo.systemMemorySize : " + SystemInfo.systemMemorySize);

		Screen.orientation = ScreenOrientation.AutoRotation; 
	}

	void Start () {		
		// Registers with the CDN checker, whose DownLoadOK flag gates both Update and OnGUI below.
		SingletonMonoBehaviour<CDNChecker>.Instance.SetTitleObj(this);

		DRATADEXActiveUserScript.InitActiveUser();
	}

	public void OldStart()
	{
        UnityEngine.Network.Connect("http://game-qa.example");

        //------------------------------------- CashSlide 추적
        Singleton<CashSlideManager>.Instance.CashSlideSendTracking();

		Singleton<ASMgr>.Instance.StartPatch(this);
		CUtil.Instance.SetOriginalScreenSize(Screen.width, Screen.height);
		mUIBGCamera = GameObject.Find("UIBGCamera");
		Debug.Log("SetWakeLock(true)");
		CUtil.Instance.SetWakeLock(true);
	}

	public void ConnectCDNLinkServer()
	{
		// The flag is set before connecting, so Update calls this method only on its first frame.
		mStartLink = true;
		int nPort = 0;
		string strAddress = "game-chat-cdn.example";
		nPort = 21319;
		Singleton<CNetwork>.Instance.ConnectServer(strAddress, nPort, 15*1000);
	}

	void OnGUI() 
	{
		m_VersionStyle.fontSize = 20;
		// Anchors the label 70 pixels from the right edge and 40 from the bottom.
		GUI.Label(new Rect(Screen.width - 70, Screen.height - 40, Screen.width - 10, 20), "V." + CConst.CL_STR_VERSION_, m_VersionStyle);
		if(SingletonMonoBehaviour<CDNChecker>.Instance.DownLoadOK == false)
			return;

		Singleton<ASMgr>.Instance.OnGUI();
		Event e = Event.current;
		// On a left click, an unsupported device quits; otherwise the error flags are cleared so
		// the download can be retried.
		if(e.button == 0 && e.isMouse)
		{
			if( Singleton<ASMgr>.Instance.EnableDevice == false ) // 단말의 현재 OS버전이 너무 낮을 경우에는 더이상 진행하지 못하게 한다.
			{
                Application.Quit();
                Debug.Log("Disable Device!");
			}
			else
			{
				//다시시요
				Singleton<BGUIMgr>.Instance.mError = false;
				Singleton<ASMgr>.Instance.mWWWError = false;
			}
		}

		if( BuildInfo.UseAdditionalDownload() ) {
			Singleton<AdditionalDownloadMgr>.Instance.OnGUI();
		}
	}

	void Update () {
		// The first frame only connects and returns; later frames go on to pump the network.
		if (!mStartLink)
		{
			ConnectCDNLinkServer();
			return;
		}

		Singleton<CNetwork>.Instance.UpdateNetwork();
		if(SingletonMonoBehaviour<CDNChecker>.Instance.DownLoadOK == false)
		{
			//CDN버젼 검사
			return;
		}

		// Only the first touch's Began phase counts, mirroring the click handling in OnGUI.
		int touchCount = Input.touchCount;
		if(touchCount > 0) {
			if(Input.touches[0].phase == TouchPhase.Began ) {
					if( Singleton<ASMgr>.Instance.EnableDevice == false )
					{
						//단말기의 OS버전체크
						Application.Quit();
					}
					else
					{
						Singleton<ASMgr>.Instance.mWWWError = false;

						//다시시도2
						Debug.Log("Touched!!!!!!");
					}
				}
			}
		
		// This runs every frame once the download check passes; the method itself returns early
		// until its own conditions hold.
		LoadGameTitleScene();
	}

	public void LoadGameTitleScene()
	{
		if(UICamera_BG.IsIntroBG == false)
			return;

		if(Singleton<ASMgr>.Instance.DownloadCompleteCheck())
		{
			Singleton<LogManager>.Instance.Log("LoadLevel GameTitle. #3");
			ResetBG(true);

			if( BuildInfo.buildType == eBuildType.TEST ) {
				Singleton<ASMgr>.Instance.LoadLevel("GameTitle");
			} else {
				Singleton<ASMgr>.Instance.LoadLevel("GameTitle");
			}
		}

		///////////////////////////////////////////////////////////////////////////
		// AppStore (iOS, WP8) 버전에서 CDN이 불안정할때 게임이 멈추는 현상 처리
		if( BuildInfo.UseAdditionalDownload() == false && Singleton<ASMgr>.Instance.DownloadCompleteCheck() ) {
			Singleton<LogManager>.Instance.Log("LoadLevel GameTitle. #4");
			ResetBG(true);
			Singleton<ASMgr>.Instance.LoadLevel("GameTitle");
		}
		// AppStore 버전에서 CDN이 불안정할때 게임이 멈추는 현상 처리
		///////////////////////////////////////////////////////////////////////////
	}

	public void ResetBG(bool bForce = false)
	{
		// Acts only in TEST builds, finding the background camera once and caching it.
		if(BuildInfo.buildType == eBuildType.TEST) {
			if(null == mUIBGCamera) mUIBGCamera = GameObject.Find("UIBGCamera");
			if(null != mUIBGCamera) mUIBGCamera.SendMessage("ResetBG", bForce);
		}
	}

	public void OnDidMemoryWarning(string msg)
	{
		Singleton<LogManager>.Instance.LogWarning(msg);

		// Waits for finalizers after the collection, so objects freed by them are released before
		// returning.
		GC.Collect();
		GC.WaitForPendingFinalizers();
	}

	void OnDestroy()
	{
		Debug.Log("SetWakeLock(false)");
		// Releases the wake lock that OldStart turns on.
		SingletonMonoBehaviour<CDNChecker>.Instance.DestroyObj();
		CUtil.Instance.SetWakeLock(false);
	}
}
