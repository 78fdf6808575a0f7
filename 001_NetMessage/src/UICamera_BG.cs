/*
 * Draws the persistent background layer for the intro, title and download screens in the camera's
 * post-render pass. It then overlays at most one status panel: a device-disabled popup, a general
 * error popup, or, on the intro background only, the bundle download prompt, download gauge or
 * loading gauge. SetBG picks the image and computes a cover-fit scale that OnPostRender reuses
 * every frame. The LoadingText setter measures the text box that later sizes the label background.
 * Each frame reads its state from the scene, bundle, loading and error managers, so the visuals
 * follow their current values.
 */
using UnityEngine;
using gs;
using System.IO;
using System;

public class UICamera_BG : MonoBehaviour
{

    /// <summary>
    /// Steps of the combined loading bar. The three zero-valued names are aliases for the same
    /// first step, and LOAD_MAX is the divisor that splits the bar into three equal thirds in
    /// DrawLoadingGauge.
    /// </summary>
    public enum eLoadingState
    {
        LOAD_OBB=0,
        LOAD_SPLIT =0,
        LOAD_ADDTION=0,
        LOAD_TITLE_SCENE = 1,
        LOAD_DATA = 2,

        LOAD_MAX = 3
    }


    TexInfo mBGImg;
    TexInfo mBGLogoImg;
    /// <summary>
    /// Base file name of the current background. It is compared against fixed names to choose the
    /// layout, the logo and the intro-only text.
    /// </summary>
    string mBGImgFileNameWithoutPath;
    TexInfo mUsingRatingMark;

    /// <summary>
    /// These textures are static, so they are reachable without an instance; Start fills them in.
    /// </summary>
    public static TexInfo _texLoading = null;
    public static TexInfo _texLoaingText = null;
    /// <summary>
    /// Per-axis ratios of screen size to the reference background size. mScale keeps the larger
    /// one, so the image always covers the screen.
    /// </summary>
    float mScaleX;
    float mScaleY;
    float mScale;
    bool m_bDrawUsingRating = true;
    TexInfo mErrorPopup;
    TexInfo mDisablePopup;
    public static TexInfo _texLoadinggauge = null;
    public static TexInfo _texDownload = null;
    public static TexInfo _texDownloadgauge = null;

    public static string _texDownloadText = null;

    static string m_strLoadingText;

    /// <summary>
    /// Setting this stores the localization key and re-measures its rendered text at screen centre.
    /// The measured height plus 20 scaled units of padding later stretches the label background
    /// vertically, so it must be set after the LocalizedMgr language is chosen.
    /// </summary>
    public static string LoadingText
    {
        get { return m_strLoadingText; }
        set
        {
            m_strLoadingText = value;
            mTextRect = TextureMgr.Instance.DrawFont("font20", 0, Screen.height * 0.5f,
                Singleton<LocalizedMgr>.Instance.GetLocalText(m_strLoadingText, false),
                Color.white, TextureMgr.AlignOPT.CENTER_MID, 0, 0.9f, true);
            mTextRect.height += 20 * GuiControl.SCALE;
        }
    }
    /// <summary>
    /// True while the intro image is the background; the bundle and loading panels are drawn only
    /// then.
    /// </summary>
    static bool mIsIntroBG = true;
    public static bool IsIntroBG { get { return mIsIntroBG; } }

    /// <summary>
    /// Last step chosen by DrawLoadingGauge. It starts at LOAD_MAX and is overwritten on every
    /// gauge draw.
    /// </summary>
    eLoadingState Loading_Step = eLoadingState.LOAD_MAX;

    string m_StrChinaCode = string.Empty;
    string m_StrChinaWarning = string.Empty;

	void Start()
	{
        //사용자에 따른 렌더링시에 언어에 맞게 읽어온다.
        Singleton<LocalizedMgr>.Instance.LocalIndex = (int)CUtil.Instance.GetDeviceLanguage();
        // Localized text must be loaded before LoadingText is set below, because the setter looks
        // the key up and measures it.
        Singleton<LocalizedMgr>.Instance.Parse("GAMEDATA/LocalizedTextDefault");

        // Restarts the splash timer that ResetBG compares with SPLASH_TIME. Awake set it too, so
        // the later Start time wins.
        mStartTime = System.DateTime.Now;
		mIsIntroBG = true;
        SetBG(TaiManager.Instance.GetInfo("ui_main_intro960x640"));
        _texLoading = TaiManager.Instance.GetInfo("ios_img_intro_loading");
        _texLoadinggauge = TaiManager.Instance.GetInfo("ios_img_intro_loading_gauge");
        _texDownload = TaiManager.Instance.GetInfo("ios_img_intro_download");
        _texDownloadgauge = TaiManager.Instance.GetInfo("ios_img_intro_download_gauge");
        LoadingText = "DEFAULT_LOADTEXT_7";
        _texLoaingText = TaiManager.Instance.GetInfo("ios_img_intro_loadingtxtbg");

        mUsingRatingMark = TaiManager.Instance.GetInfo("ios_img_alluser");
        SetUsingRating(true);
        mErrorPopup = TaiManager.Instance.GetInfo("ios_img_popup_01");
        m_BundlePopup = TaiManager.Instance.GetInfo("ios_img_popup_01");
        // Baseline for the loading label, 120 scaled units above the bottom edge.
        mBGBottom = Screen.height - GuiControl.SCALE * 120;

        // mBGHeight divides the text height to get a vertical stretch. It stays zero when the
        // texture is missing, and the same null check then skips the label.
        if(_texLoaingText != null)
            mBGHeight = _texLoaingText.Height * GuiControl.SCALE ;
    }
    void Awake()
    {

        // Keeps the background camera alive across scene loads, so one instance serves the Title,
        // Download and Login scenes.
        DontDestroyOnLoad(this);
        mStartTime = System.DateTime.Now;

        Debug.Log("dev] Awake!!");
    }

    public void SetBG(TexInfo info)
    {
        // A null input keeps the previous background. Example at 1920x1080 with a texture scale of
        // 1: mScaleX is 2.0 and mScaleY is 1.6875, so mScale is 2.0. The 960x640 image becomes
        // 1920x1280, filling the width and cropping 200 pixels of height.
        if (info == null)
            return;
        mBGImg = info;
        mBGImgFileNameWithoutPath = Path.GetFileNameWithoutExtension(mBGImg.TextureName);
        // Any background other than the intro turns off the intro-only panels until ResetBG
        // restores it.
        mIsIntroBG = string.Equals(mBGImgFileNameWithoutPath, "ui_main_intro960x640");

        mScaleX = Screen.width / 960.0f / TextureMgr.Instance.SCALE;
        mScaleY = Screen.height / 640.0f / TextureMgr.Instance.SCALE;
        mScale = (mScaleX > mScaleY) ? mScaleX : mScaleY;

        // The logo follows the device language: simplified and traditional Chinese get their own
        // art, and every other language gets the English one.
        if (CUtil.Instance.GetDeviceLanguage() == NetMessage.eLANGUAGE_CODE.LOCALE_ZHCN)
        {
            mBGLogoImg = TaiManager.Instance.GetInfo("ui_main_logo_ZHCN");
        }
        else if (CUtil.Instance.GetDeviceLanguage() == NetMessage.eLANGUAGE_CODE.LOCALE_ZHTW)
        {
            mBGLogoImg = TaiManager.Instance.GetInfo("ui_main_logo_ZHTW");
        }
        else
        {
            mBGLogoImg = TaiManager.Instance.GetInfo("ui_main_logo_ENG");
        }
    }
    public void SetBG()
    {
        if (mBGImg == null)
            return;
		
        // Recomputes the cover scale from the current image's own width and height instead of the
        // 960x640 reference.
        mScaleX = (float)Screen.width / mBGImg.Width / TextureMgr.Instance.SCALE;
        mScaleY = (float)Screen.height / mBGImg.Height / TextureMgr.Instance.SCALE;
        mScale = (mScaleX > mScaleY) ? mScaleX : mScaleY;
    }
    public void SetUsingRating(bool bOn)
    {
        m_bDrawUsingRating = bOn;
    }
    float mTranslateX = 0;



    /// <summary>
    /// Runs after the camera renders each frame. The draw order matters: background, logo,
    /// intro-only text, then at most one status panel, then the network error line last so it sits
    /// on top. Everything is batched between DrawStart and DrawEnd inside a pixel-space GL matrix.
    /// </summary>
    void OnPostRender()
    {

        mTranslateX = mTranslateX + 0.015f;

        GL.PushMatrix();
        // The pixel matrix makes every coordinate below a screen pixel. PopMatrix at the end
        // restores the previous matrix state.
        GL.LoadPixelMatrix();
        GL.Viewport(new Rect(0f, 0f, Screen.width, Screen.height));

        Matrix4x4 matrix = new Matrix4x4();
        Matrix4x4 mat2 = new Matrix4x4();
        matrix.SetTRS(new Vector3(0, 0, 0), Quaternion.Euler(0, 0, 45), new Vector3(1, 1, 1));
        mat2.SetTRS(new Vector3(mTranslateX, 0, 0), Quaternion.Euler(0, 0, 0), new Vector3(1, 1, 1));
        matrix *= mat2;


        TextureMgr.Instance.DrawStart();

        Rect screen = new Rect(0, 0, Screen.width, Screen.height);

        // Whether the scene manager exists yet decides where the scene name comes from. Without
        // it, the Unity active scene name is the only source.
        if (CSceneMgr.IsInstance() == true)
        {
            // The main-menu back image is anchored at the bottom-left corner instead of being
            // centred.
            if (string.Equals(CSceneMgr.Instance.CurrentScene.SceneResourceName, "MainMenu") == true
                    &&  string.Equals(mBGImgFileNameWithoutPath, "ui_main_back_b") == true )
            {
                TextureMgr.Instance.DrawInfo(mBGImg,
                    new Vector2(0.0f, Screen.height),
                    new Rect(0f, 0f, 960.0f, 640.0f),
                    new Vector2(mScale, mScale),
                    Color.white,
                    TextureMgr.AlignOPT.LEFT_BOT
                    );

            }
            else
            {
                TextureMgr.Instance.DrawInfo(mBGImg,
                    new Vector2(Screen.width / 2, Screen.height / 2),
                    new Rect(0f, 0f, 960.0f, 640.0f),
                    new Vector2(mScale, mScale),
                    Color.white,
                    TextureMgr.AlignOPT.CENTER_MID
                    );

                // The logo appears only on these three scenes. It sits at about a third of the
                // width and just below mid-height, at 70 percent of the background scale.
                if (string.Equals(UnityEngine.SceneManagement.SceneManager.GetActiveScene().name, "GameTitle") == true
                    || string.Equals(UnityEngine.SceneManagement.SceneManager.GetActiveScene().name, "Download") == true
                    || string.Equals(UnityEngine.SceneManagement.SceneManager.GetActiveScene().name, "Login") == true
                )
                {
                    TextureMgr.Instance.DrawInfo(mBGLogoImg,
                 new Vector2(Screen.width / 3.16f, Screen.height / 1.83f),
                 new Rect(0f, 0f, 890.0f, 380f),
                 new Vector2(mScale * 0.7f, mScale * 0.7f),
                 Color.white,
                 TextureMgr.AlignOPT.CENTER_MID
                 );
                }
            }
        }
        else
        {
            TextureMgr.Instance.DrawInfo(mBGImg,
                    new Vector2(Screen.width / 2, Screen.height / 2),
                    new Rect(0f, 0f, 960.0f, 640.0f),
                    new Vector2(mScale, mScale),
                    Color.white,
                    TextureMgr.AlignOPT.CENTER_MID
                    );

            // Before the scene manager exists, only the Title scene shows the logo.
            if (string.Equals(UnityEngine.SceneManagement.SceneManager.GetActiveScene().name, "Title") == true)
            {
                TextureMgr.Instance.DrawInfo(mBGLogoImg,
               new Vector2(Screen.width / 3.16f, Screen.height / 1.83f),
               new Rect(0f, 0f, 890.0f, 380f),
               new Vector2(mScale * 0.7f, mScale * 0.7f),
               Color.white,
               TextureMgr.AlignOPT.CENTER_MID
               );
            }
        }

        // Both strings are looked up every frame and drawn only when the current language has
        // non-empty text for them.
        if (mBGImg != null && string.Equals(mBGImgFileNameWithoutPath, "ui_main_intro960x640") == true)
        {
            m_StrChinaCode = Singleton<LocalizedMgr>.Instance.GetLocalText("Panho_Number", false);

            if(string.IsNullOrEmpty(m_StrChinaCode)==false)
            {
                TextureMgr.Instance.DrawFont("font20", screen.center.x, screen.yMax + -180 * GuiControl.SCALE
                    , m_StrChinaCode, Color.gray, TextureMgr.AlignOPT.CENTER_BOT, 0, 1, true);
            }

            m_StrChinaWarning = Singleton<LocalizedMgr>.Instance.GetLocalText("Panho_Warning", false);

            if (string.IsNullOrEmpty(m_StrChinaWarning) == false)
            {
                TextureMgr.Instance.DrawFont("font20", Screen.width + -540 * GuiControl.SCALE, screen.y + 10 * GuiControl.SCALE,
                    m_StrChinaWarning, Color.gray, TextureMgr.AlignOPT.LEFT_TOP, 0, 1, true);
            }
        }
        

        // A non-zero overscan rate shrinks the viewport for the panels below. The batch is flushed
        // first, so the background already drawn keeps the full viewport. Example with a rate of
        // 0.05 at 1920x1080: the viewport starts at 96,54 and is 1728x972.
        if (UICamera.msOverScanRate != 0.0f)
        {
            TextureMgr.Instance.DrawEnd();

            GL.Viewport(new Rect(Screen.width*UICamera.msOverScanRate, Screen.height*UICamera.msOverScanRate, Screen.width*(1.0f-UICamera.msOverScanRate*2.0f), Screen.height*(1.0f-UICamera.msOverScanRate*2.0f)));
            TextureMgr.Instance.DrawStart();
        }

        Rect rt = new Rect(0.0f, 0.0f, Screen.width, Screen.height);
        // The panels are exclusive and checked in priority order: disabled device first, then
        // general error, then the intro-only bundle and loading panels.
        if (Singleton<ASMgr>.Instance.EnableDevice == false)
        {
            TextureMgr.Instance.DrawSolidRect(rt, new Color(0, 0, 0, 0.3f));
            TextureMgr.Instance.DrawInfo(mErrorPopup, new Vector2(Screen.width / 2, Screen.height / 2), TextureMgr.AlignOPT.CENTER_MID);
            TextureMgr.Instance.DrawFont("font20",
                 rt.center.x, rt.center.y - 55 * GuiControl.SCALE, Singleton<LocalizedMgr>.Instance.GetLocalText("DEFAULT_LOADTEXT_4", false),
                 Color.white, TextureMgr.AlignOPT.CENTER_MID, 0, 1, true);

            TextureMgr.Instance.DrawInfo(TaiManager.Instance.GetInfo("ios_btn_popup_02_normal"),
                rt.center.x, rt.center.y + ValueTester.GetValue(1, 101) * GuiControl.SCALE, TextureMgr.AlignOPT.CENTER_MID);
            TextureMgr.Instance.DrawFont("font20",
                 rt.center.x, rt.center.y + 101 * GuiControl.SCALE, Singleton<LocalizedMgr>.Instance.GetLocalText("DEFAULT_LOADTEXT_5", false),
                 Color.black, TextureMgr.AlignOPT.CENTER_MID, 0, 1, true);
        }
        else if (Singleton<BGUIMgr>.Instance.mError == true)
        {
            // The general error popup shows the message kept in ASMgr in orange, with no button.
            TextureMgr.Instance.DrawSolidRect(rt, new Color(0, 0, 0, 0.3f));
            TextureMgr.Instance.DrawInfo(mErrorPopup, new Vector2(Screen.width / 2, Screen.height / 2), TextureMgr.AlignOPT.CENTER_MID);
            TextureMgr.Instance.DrawFont("font20",
                 rt.center.x, rt.center.y - 55 * GuiControl.SCALE, Singleton<ASMgr>.Instance.mErrorMsg,
                    gs.gsColor.Orange, TextureMgr.AlignOPT.CENTER_MID, 0, 1, true);
        }
        else if (mIsIntroBG == true)
        {
            //번들 state에 따라 화면 분리.
            if( SingletonMonoBehaviour<BundleManager>.Instance.m_State ==  BundleManager.e_BundleState.Wait_Popup )
            {
                
                //번들 다운로드 여부 결정 팝업.
                TextureMgr.Instance.DrawSolidRect(rt, new Color(0, 0, 0, 0.3f));
                // Download prompt: the bundle download size is formatted into the localized text.
                // The two buttons sit 100 scaled units left and right of centre.
                TextureMgr.Instance.DrawInfo(m_BundlePopup, new Vector2(Screen.width / 2, Screen.height / 2), TextureMgr.AlignOPT.CENTER_MID);
                TextureMgr.Instance.DrawFont("font20",
                    rt.center.x, rt.center.y - ValueTester.GetValue(0, 55) * GuiControl.SCALE,
                    string.Format( Singleton<LocalizedMgr>.Instance.GetLocalText("DEFAULT_DOWNLOAD_1", false), SingletonMonoBehaviour<BundleManager>.Instance.DownLoadSize ),
                    Color.white, TextureMgr.AlignOPT.CENTER_MID, 0, 1, true);


                TexInfo yes_no_btn = TaiManager.Instance.GetInfo("ios_btn_popup_02_normal");

                TextureMgr.Instance.DrawInfo(TaiManager.Instance.GetInfo("ios_btn_popup_02_normal"),
                    new Vector2(rt.center.x - 100 * GuiControl.SCALE, rt.center.y + ValueTester.GetValue(1, 101) * GuiControl.SCALE), TextureMgr.AlignOPT.CENTER_MID);
                TextureMgr.Instance.DrawFont("font20",
                    rt.center.x - 100 * GuiControl.SCALE, rt.center.y + ValueTester.GetValue(1, 101) * GuiControl.SCALE,
                    Singleton<LocalizedMgr>.Instance.GetLocalText("DEFAULT_DOWNLOAD_2", false),
                    Color.black, TextureMgr.AlignOPT.CENTER_MID, 0, 1, true);
            

                TextureMgr.Instance.DrawInfo(TaiManager.Instance.GetInfo("ios_btn_popup_02_normal"),
                    new Vector2(rt.center.x + 100 * GuiControl.SCALE, rt.center.y + ValueTester.GetValue(1, 101) * GuiControl.SCALE), TextureMgr.AlignOPT.CENTER_MID);
                TextureMgr.Instance.DrawFont("font20",
                     rt.center.x + 100 * GuiControl.SCALE, rt.center.y + ValueTester.GetValue(1, 101) * GuiControl.SCALE,
                     Singleton<LocalizedMgr>.Instance.GetLocalText("DEFAULT_DOWNLOAD_3", false),
                     Color.black, TextureMgr.AlignOPT.CENTER_MID, 0, 1, true);

            }
            else if(  SingletonMonoBehaviour<BundleManager>.Instance.m_State == BundleManager.e_BundleState.DownLoading
                || SingletonMonoBehaviour<BundleManager>.Instance.m_State == BundleManager.e_BundleState.Loading )
            {
                //DownLoad Label
                if (_texLoaingText != null)
                {
                    // The label background keeps its width and stretches vertically by text height
                    // over texture height, so longer wrapped text gets a taller box.
                    TextureMgr.Instance.DrawInfo(_texLoaingText, new Vector2(Screen.width / 2, mBGBottom), 
                        new Vector2(1, mTextRect.height / mBGHeight ), Color.white, TextureMgr.AlignOPT.CENTER_BOT);
                    TextureMgr.Instance.DrawFont("font20", rt.center.x, mBGBottom - mTextRect.height * 0.5f,
                        Singleton<LocalizedMgr>.Instance.GetLocalText(m_strLoadingText, false),
                        Color.white, TextureMgr.AlignOPT.CENTER_MID, 0, 0.9f, true);
                }

                // Draws the gauge that matches the state. For DownLoading, a separate per-file bar
                // and counter follow it.
                DrawDownloadGauge();

                if( SingletonMonoBehaviour<BundleManager>.Instance.m_State == BundleManager.e_BundleState.DownLoading )
                {
                    float posY = -40f; //전체 Offset .
                    float gauge_width = 500.0f;
                    float gauge_halfwidth = gauge_width / 2.0f;


                    // The black track is 500 units wide and spans from 34 to 30 units above the
                    // bottom edge, a thin strip that the fill covers.
                    TextureMgr.Instance.DrawSolidRect(rt.center.x + (-gauge_halfwidth + posY) * TextureMgr.Instance.SCALE, rt.yMax + -34 * TextureMgr.Instance.SCALE,
                        rt.center.x + (gauge_halfwidth + posY) * TextureMgr.Instance.SCALE, rt.yMax + mGaugeY * TextureMgr.Instance.SCALE,
                        Color.black);

                    // File progress is treated as a fraction from 0 to 1. Example with a rate of
                    // 0.4: gauge_value is -250 + 200 = -50. After the -40 offset, the fill runs
                    // from -290 to -90 units around centre, while the track runs to 210.
                    float gauge_rate = SingletonMonoBehaviour<BundleManager>.Instance.GetFileProgress();

                    float gauge_value = -gauge_halfwidth + (gauge_width * gauge_rate);

                    // Drawing the fill after the track keeps it on top. The counter that follows
                    // shows the current bundle index plus one, so the first of five bundles reads
                    // 1/5.
                    TextureMgr.Instance.DrawSolidRect(rt.center.x + (-gauge_halfwidth + posY) * TextureMgr.Instance.SCALE, rt.yMax + -34 * TextureMgr.Instance.SCALE,
                        rt.center.x + (gauge_value + posY) * TextureMgr.Instance.SCALE, rt.yMax + mGaugeY * TextureMgr.Instance.SCALE,
                        new Color(255f / 255f, 178f / 255f, 8f / 255f, 1.0f));


                     //Number
                     TextureMgr.Instance.DrawFont("font20",
                      rt.center.x + 250 * TextureMgr.Instance.SCALE, Screen.height - 22 * TextureMgr.Instance.SCALE,
                     string.Format("{0}/{1}", SingletonMonoBehaviour<BundleManager>.Instance.CntDounLoadBundle + 1, SingletonMonoBehaviour<BundleManager>.Instance.DownLoadBundleCount),
                         Color.white, TextureMgr.AlignOPT.CENTER_BOT, 0, 0.9f, true);
                }
            }
            else if (SingletonMonoBehaviour<BundleManager>.Instance.m_State == BundleManager.e_BundleState.AddDownLoading)
            {
            }
            else if (SingletonMonoBehaviour<BundleManager>.Instance.m_State == BundleManager.e_BundleState.End)
            {

                //DownLoad Text + Gauge
                if (_texLoaingText != null)
                {
                    // End state: the same stretched label, then the loading background and the
                    // three-step gauge from DrawLoadingGauge.
                    TextureMgr.Instance.DrawInfo(_texLoaingText, new Vector2(Screen.width / 2, mBGBottom),
                        new Vector2(1, mTextRect.height / mBGHeight), Color.white, TextureMgr.AlignOPT.CENTER_BOT);
                    TextureMgr.Instance.DrawFont("font20", rt.center.x, mBGBottom - mTextRect.height * 0.5f,
                        Singleton<LocalizedMgr>.Instance.GetLocalText(m_strLoadingText, false),
                        Color.white, TextureMgr.AlignOPT.CENTER_MID, 0, 0.9f, true);
                }

                TextureMgr.Instance.DrawInfo(_texLoading, new Vector2(Screen.width / 2, Screen.height + -50 * TextureMgr.Instance.SCALE), TextureMgr.AlignOPT.CENTER_BOT);

                DrawLoadingGauge();
            }

        }

        // The network error text is drawn outside the panel chain, so it can appear together with
        // any of the panels.
        if (Singleton<ASMgr>.Instance.mWWWError == true)
        {
            TextureMgr.Instance.DrawFont("font20",
                0.0f, 0.0f, Singleton<ASMgr>.Instance.mErrorMsg,
                Color.white, TextureMgr.AlignOPT.LEFT_TOP, 0, 0.9f, true);
        }

        TextureMgr.Instance.DrawEnd();

        GL.PopMatrix();
    }

    public void DrawLoadingGauge()
    {
        // Combines three sources into one bar. Each check that applies overwrites the text,
        // percent and step, so the later one wins in this order: additional download, then title
        // scene load, then data load.
        float progTemp = 0.0f;
        string txt = string.Empty;

        Loading_Step = eLoadingState.LOAD_OBB;
        

        if (BuildInfo.UseAdditionalDownload() == true && Singleton<AdditionalDownloadMgr>.Instance.IsLoadOrEnd() == true)
        {
            txt = "Loading Additional Download";
            progTemp = Singleton<AdditionalDownloadMgr>.Instance.GetPercentageProgress();
            Loading_Step = eLoadingState.LOAD_OBB;
        }

        if (Singleton<ASMgr>.Instance.m_async != null && Singleton<ASMgr>.Instance.m_async.isDone == false)
        {
            txt = "Loading GameTitle";
            progTemp = Singleton<ASMgr>.Instance.m_Progress;
            progTemp *= 100.0f;
            Loading_Step = eLoadingState.LOAD_TITLE_SCENE;
        }

        //data load도 추가 해달라고 요청이옴.
        if (CEngine.Instance != null && CEngine.Instance.m_LoadingProgress <= CEngine.Instance.MAX_DATA_CNT)
        {
            txt = string.Format("Data Loading... ( {0} / {1} )", CEngine.Instance.m_LoadingProgress, CEngine.Instance.MAX_DATA_CNT);
            progTemp = CEngine.Instance.m_LoadingProgress * 100.0f / CEngine.Instance.MAX_DATA_CNT;
            Loading_Step = eLoadingState.LOAD_DATA;
        }

        int MaxCount = (int)eLoadingState.LOAD_MAX;//넘버 체크.

        // Example: a data load at 30 of 60 gives 50 percent at step 2, so (200 + 50) / 3 = 83.3. A
        // title scene load at m_Progress 0.6 gives (100 + 60) / 3 = 53.3.
        progTemp = ((100.0f * (int)Loading_Step) + progTemp) / MaxCount;

        // Nothing is drawn at zero or past 100. This also hides the gauge when no source applies,
        // since the step and percent both stay zero.
        if (progTemp > 0.0F && progTemp <= 100.0f && _texLoading != null)
        {
            float scale_ = TextureMgr.Instance.SCALE;
            // The clip rectangle starts at the gauge's left edge and is progTemp percent of the
            // texture width, revealing the fill from left to right.
            Rect clipRect = new Rect(Screen.width / 2 - _texLoading.Width * scale_ * 0.5f, 0.0f, _texLoading.Width * scale_ * 0.01f * progTemp, Screen.height);

            TextureMgr.Instance.PushClipRect(clipRect);
            {
                TextureMgr.Instance.DrawInfo(_texLoadinggauge, new Vector2(Screen.width / 2, Screen.height + -50 * scale_), TextureMgr.AlignOPT.CENTER_BOT);
            }
            TextureMgr.Instance.PopClipRect();

            //Label Text
            if ( CEngine.Instance != null)
            {
                Rect SafeArea = CUtil.Instance.GetSafeAreaRect();
                // The label is placed 30 scaled units above the safe-area height and is 100
                // texture units narrower than the gauge.
                Rect rLabel = new Rect(Screen.width / 2 - 250 * scale_, SafeArea.height -30 * scale_, (_texLoading.Width - 100) * scale_, 24 * scale_);
                TextureMgr.Instance.DrawSolidRect(rLabel, new Color(0, 0, 0, 0.5f));
                TextureMgr.Instance.DrawFont("font20", rLabel.x + rLabel.width /2, rLabel.y + 2 *scale_, txt, Color.white, TextureMgr.AlignOPT.CENTER_TOP, 0, 1, true);
            }

        }
    }


    static Rect mTextRect;
    public void DrawDownloadGauge()
    {
        //DownLoad Label
        float progTemp = SingletonMonoBehaviour<BundleManager>.Instance.GetProgress();
        switch ( SingletonMonoBehaviour<BundleManager>.Instance.m_State)
        {
            case BundleManager.e_BundleState.DownLoading:
                {
                    if( _texDownload != null )
                    {
                        float scale_ = TextureMgr.Instance.SCALE;
                        // The download frame sits 30 scaled units above the bottom edge through
                        // mGaugeY, the same offset the per-file bar uses.
                        TextureMgr.Instance.DrawInfo(_texDownload, new Vector2(Screen.width / 2, Screen.height + mGaugeY * TextureMgr.Instance.SCALE), TextureMgr.AlignOPT.CENTER_BOT);

                        Rect clipRect = new Rect(Screen.width / 2 - _texDownload.Width * scale_ * 0.5f, 0.0f, _texDownload.Width * scale_ * progTemp, Screen.height);

                        TextureMgr.Instance.PushClipRect(clipRect);
                        {
                            TextureMgr.Instance.DrawInfo(_texDownloadgauge, new Vector2(Screen.width / 2, Screen.height + mGaugeY * scale_), TextureMgr.AlignOPT.CENTER_BOT);
                        }
                        TextureMgr.Instance.PopClipRect();
                    }
                }
                break;
            case BundleManager.e_BundleState.Loading:
                {
                    if( _texDownload != null )
                    {
                        float scale_ = TextureMgr.Instance.SCALE;
                        // Loading reuses the loading frame and gauge 50 units above the bottom,
                        // clipped by the same progress fraction.
                        TextureMgr.Instance.DrawInfo(_texLoading, new Vector2(Screen.width / 2, Screen.height + -50 * TextureMgr.Instance.SCALE), TextureMgr.AlignOPT.CENTER_BOT);
                        


                        Rect clipRect = new Rect(Screen.width / 2 - _texDownload.Width * scale_ * 0.5f, 0.0f, _texDownload.Width * scale_ * progTemp, Screen.height);

                        TextureMgr.Instance.PushClipRect(clipRect);
                        {
                            TextureMgr.Instance.DrawInfo(_texLoadinggauge, new Vector2(Screen.width / 2, Screen.height + -50 * scale_), TextureMgr.AlignOPT.CENTER_BOT);
                        }
                        TextureMgr.Instance.PopClipRect();
                    }
                }
                break;

            default:
                break;
        }
    }
    public void DrawLoadingText()
    {
    }
    public void ResetBG(bool bForce)
    {
        // A forced call restores the intro background at once. Otherwise the intro returns only in
        // Distribution builds, only while another background is shown, and only once more than
        // SPLASH_TIME seconds (6) have passed since startup.
        if(bForce)
        {
            mIsIntroBG = true;
            SetBG(TaiManager.Instance.GetInfo("ui_main_intro960x640"));
            return;
        }
        if (BuildInfo.buildType == eBuildType.Distribution && mIsIntroBG == false)
        {
            if ((System.DateTime.Now - mStartTime).TotalSeconds > SPLASH_TIME)
            {
                mIsIntroBG = true;
                SetBG(TaiManager.Instance.GetInfo("ui_main_intro960x640"));
            }
        }
    }


    /// <summary>
    /// Height of the label background texture in screen units; it is the divisor for the label's
    /// vertical stretch.
    /// </summary>
    float mBGHeight; 
    float mBGBottom;

    System.DateTime mStartTime;
    const double SPLASH_TIME = 6.0;

    TexInfo m_BundlePopup;

    //gauge 바 조절.
    const float mGaugeY = -30.0f;

}
