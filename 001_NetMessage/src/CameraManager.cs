/*
 * Drives the game's main camera as a state machine: the constructor registers one camera state
 * object per view, and Update runs the active state before it updates the split screen, flag
 * scaling, the wind effect, the smoothed touch positions and the blur plane. Touch, tap and drag
 * events come in through the onTap, onDrag and onTouchUp methods. These record touch positions and
 * a TOUCHSTATE, may switch between the fixed, first and quarter-view states on a short tap, and
 * then pass the event to the current state unless an early return ends them first. Helper methods
 * work out standard camera placements behind the ball relative to a target, aim the camera, spring
 * it toward goals, and run a two-camera split view that widens over time. A separate group moves
 * the lobby camera along a line from a main-menu anchor point, limited by an accumulated drag
 * distance. Camera objects are found or instantiated lazily and cached, and one static instance is
 * created on first access.
 */
using UnityEngine;
using gs;
using System;
using NetMessage;

public class CameraManager : StateMgr
{
    /// <summary>
    /// Set by the first constructor call; a later constructor call logs an error and returns before
    /// registering any states, so only the first instance holds the state list.
    /// </summary>
    private static CameraManager instance = null;

    /// <summary>
    /// Cached by the MainCam property, which looks the object up by name on the first read while
    /// this is null.
    /// </summary>
    protected GameObject mainCamera;    // Main Camera Instance
    private GameObject playershadowCamera;	// use SSM

    #region MainCamera_Variables

    /// <summary>
    /// The main camera's far clip plane, captured in InitHole and returned by
    /// GetHoleCamFarDistance.
    /// </summary>
    private float m_fMainCameraFarDistance;// hole out camera에서 2개의 화면으로 쪼갤 때 출력할 최대 거리

    /// <summary>
    /// Normalized direction from the camera to the last point given to LookAtPos; SpringLook
    /// springs this vector toward a new direction. MovePos, RotatePos and Translate do not refresh
    /// it.
    /// </summary>
    private Vector3 m_sCurLookVector;
    /// <summary>
    /// Last look-at point, returned by GetLookPos.
    /// </summary>
    private Vector3 m_sCurLook;

    /// <summary>
    /// Time.smoothDeltaTime, stored in each Update after the state update and used as the default
    /// time step for the spring calls.
    /// </summary>
    public float m_fRuntime;

    //////////////////// Camera Work Param ////////////////////
    public Vector3 m_sMainMenuStartCamPos;
    /// <summary>
    /// Upper bound for m_fDragMoveDist in LobbycamMove, set in the constructor as the distance from
    /// the main menu CAMPOS_MAIN point to CAMPOS_HEAD on iPad, or to CAMPOS_BODY elsewhere.
    /// </summary>
    public float maxMoveDist;
    /// <summary>
    /// Kept between 0 and maxMoveDist by LobbycamMove; ResetMainMenuCam sets it to 0 on iPad and to
    /// maxMoveDist elsewhere.
    /// </summary>
    public float m_fDragMoveDist; // 드래그에 따른 브이를 이동거리
    /// <summary>
    /// Direction that a tutorial drag must roughly follow in CheckDragTutorial; it starts as (1,
    /// 1).
    /// </summary>
    public Vector2 m_tutorialDirection;
	public bool isTutorial;
    #endregion
    #region TouchVariables
    /// <summary>
    /// StartTouch sets TS_BACKGROUND, or TS_PIN or TS_PINBACKGROUND while the quarter-view camera
    /// is active; StartTwoTouch sets TS_BACKGROUNDTWOTOUCH; ResetTouch returns to TS_NONE. The
    /// state decides which drag events move the stored positions and whether a release can count as
    /// a view-switching tap.
    /// </summary>
    public enum TOUCHSTATE : int //type of touch
    {
        TS_NONE = 0,//NO TOUCH STATE
        TS_BACKGROUND,//TOUCHED BACKGROUND EXEPT JOYSTICK OR BUTTONS
        TS_BACKGROUNDTWOTOUCH,
        TS_PIN,//TOUCHED AT PIN POSITION
        TS_PINBACKGROUND, // 퀼터뷰 화면에서 핀주변을 터치 했을 때 '타겟주변을 터치 Enable', '핀주변의 터치 Disable' 상태로서 배경을 터치하는 상태를 말한다.
        TS_COUNT
    };

    public TOUCHSTATE m_eTouchState; //touch state

	public Vector2 m_sTouchStartPos; // 터치가 시작된 정확한 지점.
	
	public Vector2 m_sTouchStartPos2; // 터치가 시작된 정확한 지점.
	
	public Vector2 m_sTouchCurrentPos; // 터치가 움직이다가 멈춘 지점.
	
	public Vector2 m_sTouchCurrentPos2; // 터치가 움직이다가 멈춘 지점.
	
	public Vector2 m_sTouchPreviousPos; // 터치가 목적지까지 이동하기까지의 딜레이 동작으로 인해 이전 프레임에서의 터치 진행된 지점.
	
	public Vector2 m_sTouchPreviousPos2; // 터치가 목적지까지 이동하기까지의 딜레이 동작으로 인해 이전 프레임에서의 터치 진행된 지점.
	
	/// <summary>
	/// Smoothed position that Update springs toward m_sTouchCurrentPos every frame while any touch
	/// state is active; the second finger's copy is updated only in TS_BACKGROUNDTWOTOUCH.
	/// </summary>
	public Vector2 m_sTouchAccPos; // 터치가 움직이다가 멈춘 지점.
	
	public Vector2 m_sTouchAccPos2; // 터치가 움직이다가 멈춘 지점.

    /// <summary>
    /// Holds Time.realtimeSinceStartup at the start of the touch; onTouchUp_1 counts a release
    /// within 0.3 seconds of it as a tap.
    /// </summary>
    public float m_fTouchTime; // 터치가 시작된 시간 넘나 중요함. 히힛

    /// <summary>
    /// Pin screen position minus touch position, set in StartTouch only while the quarter-view
    /// camera is active.
    /// </summary>
    public Vector2 m_sPinPressingOffset; // 홀 전체 카메라에서의 핀의 화면상의 오프셋.
    #endregion

    #region CAMERA_PROPERTY
    public float m_fBoomSpeed;
    public float m_fDollySpeed;
    public float m_fRotateAngularSpeed;
    #endregion

    /// <summary>
    /// While true, Update calls UpdateScreenSplit every frame; StartScreenSplit sets it, and
    /// InitScreenSplit and EndScreenSplit clear it.
    /// </summary>
    private bool m_bSplitScreenMode;
    /// <summary>
    /// Final width fraction of the split view, 0.5 after StartScreenSplit.
    /// </summary>
    private float m_fMaxSplitRatio;
    /// <summary>
    /// Progress of the split from 0 toward 1, advanced by SpringDamp in UpdateScreenSplit; the
    /// current split width is this value times m_fMaxSplitRatio.
    /// </summary>
    private float m_fCurSplitTimeRatio;
    private GameObject playerSplitViewCamera;
    private bool m_bBlurOn;

    /// <summary>
    /// Registers one instance of each camera state class with the StateMgr base; onTouchUp_1 later
    /// switches between them with ChangeState and class names such as "FirstCamera". The lobby drag
    /// limit is also computed here, so MainMenuCamMgr must already answer GetCamPos when the first
    /// instance is created.
    /// </summary>
    public CameraManager()
    {
        if (instance != null)
        {
            Debug.LogError("Error! Cannot have two instances (CameraManager)");
            return;
        }
        Singleton<LogManager>.Instance.LogUnity("CameraManager Created!!!!!!!!");

        instance = this;

        AddState(new FixedCamera());
        AddState(new FirstCamera());
        AddState(new QuarterViewCamera());
        AddState(new InitCamera());
        AddState(new IntroCamera());
        AddState(new HoleOutCamera());
        AddState(new CeremonyCamera());
        AddState(new ReplaySwingCamera());

        AddState(new AutoPuttCamera());
        AddState(new ShotCamera());
        AddState(new ShotEndCamera());
        AddState(new HoleInCamera());
        AddState(new PVPResultCamera());
        AddState(new TargetQuarterViewCamera());

        if (CUtil.Instance.IsIPad())
        {
            maxMoveDist = Vector3.Distance(Singleton<MainMenuCamMgr>.Instance.GetCamPos(MainMenuCamMgr.eCamPos.CAMPOS_MAIN), Singleton<MainMenuCamMgr>.Instance.GetCamPos(MainMenuCamMgr.eCamPos.CAMPOS_HEAD));
        }
        else
        {
            maxMoveDist = Vector3.Distance(Singleton<MainMenuCamMgr>.Instance.GetCamPos(MainMenuCamMgr.eCamPos.CAMPOS_MAIN), Singleton<MainMenuCamMgr>.Instance.GetCamPos(MainMenuCamMgr.eCamPos.CAMPOS_BODY));   
        }

		isTutorial = false;
        m_tutorialDirection = Vector2.one;
    }

    /// <summary>
    /// Creates the manager on first read; the constructor assigns instance itself, so the result of
    /// new is not stored here.
    /// </summary>
    public static CameraManager Instance
    {
        get
        {
            if (instance == null)
                new CameraManager();
            return instance;
        }
    }

    /// <summary>
    /// Does nothing until MainCam has been read once, because it checks the cached field rather
    /// than the property.
    /// </summary>
    public void ActiveMainCam(bool bShow)
    {
        if (null != mainCamera)
        {
            mainCamera.active = bShow;
        }
    }

    /// <summary>
    /// Resets the camera effects for each hole: the split view is prepared and hidden, blur is
    /// turned off, and the main camera's far clip plane is stored for GetHoleCamFarDistance.
    /// </summary>
    public void InitHole()
    {
        InitScreenSplit();
        EndScreenBlur();

        m_fMainCameraFarDistance = MainCam.GetComponent<Camera>().farClipPlane;
    }

    //////////////////// Touch Function ////////////////////
    //! this resets the touch variables
    public void ResetTouch()
    {
        m_eTouchState = TOUCHSTATE.TS_NONE;

        m_sTouchStartPos = Vector2.zero;
        m_sTouchStartPos2 = Vector2.zero;
        m_sTouchCurrentPos = Vector2.zero;
        m_sTouchCurrentPos2 = Vector2.zero;
        m_sTouchPreviousPos = Vector2.zero;
        m_sTouchPreviousPos2 = Vector2.zero;
        m_sTouchAccPos = Vector2.zero;
        m_sTouchAccPos2 = Vector2.zero;
        m_fTouchTime = 0.0f;
        // Clears the pin click state that StartTouch may have set, and shows the shot guide again
        // when the current player is the local one.
        Target.Instance.SetClickState(false);
        if (CPlayerManager.CurPlayerInstance().IsMyPlayer())
        {
            CPlayerManager.CurPlayerInstance().ShowShotGuide(true);
        }
    }

    /// <summary>
    /// Records a one-finger touch: the start, current, previous and smoothed positions all begin at
    /// the touch point, and the start time is kept for tap detection.
    /// </summary>
    public void StartTouch(Vector2 position)
    {
        m_eTouchState = TOUCHSTATE.TS_BACKGROUND;
        m_sTouchStartPos = position;

        m_sTouchCurrentPos = position;
        m_sTouchPreviousPos = position;
        m_sTouchAccPos = position;

        m_fTouchTime = Time.realtimeSinceStartup;

        // In quarter view, a touch close enough to the pin on screen grabs the pin (TS_PIN); any
        // other touch, and any touch in observer mode, becomes TS_PINBACKGROUND.
        if (IsQuarterViewCam())
        {
            Vector3 pinPos = Target.Instance.GetPinPosition();
            Vector2 pinScreenPos = CUtil.Instance.GetScreenPosition(pinPos);

            m_sPinPressingOffset = new Vector2(pinScreenPos.x - position.x, pinScreenPos.y - position.y);

            float pinDist = Vector3.Distance(pinPos, MainCam.transform.position);
            float pixelDist = Vector2.Distance(pinScreenPos, position);

            // The pixel radius is GetMinMaxRestriction applied to 4000 divided by the pin's
            // distance from the camera, with 50 and 220, times TextureMgr SCALE; a pin 40 units
            // away gives a first argument of 100, and one 10 units away gives 400.
            if (!IsObserverMode() && pixelDist < CUtilPlugin.Instance.GetMinMaxRestriction((4000 / pinDist), 50, 220) * TextureMgr.Instance.SCALE)
            {
                m_eTouchState = TOUCHSTATE.TS_PIN;

                Target.Instance.SetClickState(true);
            }
            else
            {
                m_eTouchState = TOUCHSTATE.TS_PINBACKGROUND;
            }
        }
    }

    /// <summary>
    /// Restarts tracking for two fingers and overwrites the first finger's start position as well;
    /// onDrag_2 also calls it to turn a pin touch into a two-finger touch.
    /// </summary>
    public void StartTwoTouch(Vector2 position, Vector2 position2)
    {
        m_eTouchState = TOUCHSTATE.TS_BACKGROUNDTWOTOUCH;
        m_sTouchStartPos = position;
        m_sTouchStartPos2 = position2;

        m_sTouchCurrentPos = position;
        m_sTouchCurrentPos2 = position2;
        m_sTouchPreviousPos = position;
        m_sTouchPreviousPos2 = position2;
        m_sTouchAccPos = position;
        m_sTouchAccPos2 = position2;

        m_fTouchTime = Time.realtimeSinceStartup;
    }

    /// <summary>
    /// Moves current into previous before storing the new point, so previous-to-current is the last
    /// single step of the drag.
    /// </summary>
    public void MoveTouch(Vector2 position)
    {
        m_sTouchPreviousPos = m_sTouchCurrentPos;
        m_sTouchCurrentPos = position;
        Singleton<LogManager>.Instance.Log("CurrentY : " + m_sTouchCurrentPos.ToString() + ", PrevY : " + m_sTouchPreviousPos.ToString());
    }

    //! Tutorial Version이며 Use ShotCamera - Check Current Drag Direction
    public bool CheckDragTutorial(Vector2 position)
    {
        // The tutorial cheat flag accepts any drag.
        if (Singleton<TutorialManager>.Instance.cheatTutorial)
        {
            return true;
        }

        if (isTutorial)
        {
            // The direction runs from the last stored current touch position to the new position,
            // so it reflects only the latest step.
            Vector2 dragDirection = (position - m_sTouchCurrentPos).normalized;

            Singleton<LogManager>.Instance.Log("tutorial] dragDirection : " + dragDirection.ToString() + ", m_tutorialDirection : " + m_tutorialDirection.ToString());
            Singleton<LogManager>.Instance.Log("tutorial] Angle = " + Vector2.Angle(m_tutorialDirection, dragDirection));
            
            // Accepts drags less than 90 degrees away from m_tutorialDirection. With the default
            // (1, 1), a drag along (1, 0) is 45 degrees and passes, while one along (-1, 0) is 135
            // degrees and fails.
            if(Mathf.Abs(Vector2.Angle(m_tutorialDirection, dragDirection)) < 90)
            {
                return true;
            }
            return false;
        }
        // Outside the tutorial every drag is accepted.
        return true;
    }
    
    public void MoveTwoTouch(Vector2 position, Vector2 position2)
    {
        m_sTouchPreviousPos = m_sTouchCurrentPos;
        m_sTouchPreviousPos2 = m_sTouchCurrentPos2;

        m_sTouchCurrentPos = position;
        m_sTouchCurrentPos2 = position2;
    }
    //////////////////// Touch Function ////////////////////

    //! test status
    public bool IsFixedCam()
    {
        // Compares the exact runtime type, so a subclass of FixedCamera as the current state would
        // not count; the other Is...Cam checks work the same way.
        if (null != currentState && currentState.GetType() == typeof(FixedCamera))
            return true;

        return false;
    }

    public bool IsFirstCam()
    {
        if (null != currentState && currentState.GetType() == typeof(FirstCamera))
            return true;

        return false;
    }

    public bool IsQuarterViewCam()
    {
        if (null != currentState && currentState.GetType() == typeof(QuarterViewCamera))
            return true;

        return false;
    }
    
    public bool IsReplaySwingCam()
    {
        if (null != currentState && currentState.GetType() == typeof(ReplaySwingCamera))
            return true;

        return false;
    }

    public bool IsShotCam()
    {
        if (null != currentState && currentState.GetType() == typeof(ShotCamera))
            return true;

        return false;
    }

    public bool IsObserverMode()
    {
        // True when a current player exists and is not the local player, or when the local player
        // is an observer.
        return ((CPlayerManager.CurPlayerInstance() && !CPlayerManager.CurPlayerInstance().IsMyPlayer()) || Singleton<RoomManager>.Instance.IsMyPlayerObserver());
    }

    //! test end

    //! spring position
    public void SpringPos(Vector3 curpos, Vector3 targetpos, float springconst, float springlen, float runtime = 0.0f)
    {
        // A runtime of zero or less falls back to the time step stored by the last Update.
        if (runtime <= 0.0f)
        {
            runtime = m_fRuntime;
        }

        Vector3 newcam = CUtil.Instance.SpringDamp(curpos, targetpos, springconst, springlen, runtime);

        MovePos(newcam);
    }

    public void SpringLook(Vector3 looktargetpos, float lookhigher, float springconst, float springlen, bool donotspring)
    {
        // Raises the look target by lookhigher, then either aims straight at it or springs the
        // stored look direction toward the new direction with a spring length of 0 and aims along
        // the result from the camera's position.
        looktargetpos.y += lookhigher;

        if (donotspring)
        {
            LookAtPos(looktargetpos);
        }
        else
        {
            // Starts from m_sCurLookVector, so the result depends on the camera having been aimed
            // earlier with LookAtPos.
            Vector3 springvec = CUtil.Instance.SpringDamp(m_sCurLookVector, (looktargetpos - MainCam.transform.position).normalized, springconst, 0.0f, m_fRuntime);
            LookAtPos(MainCam.transform.position + springvec);
        }
    }

    //! update function
    public override void Update()
    {
        // The active state updates first, before m_fRuntime is refreshed, so the state sees the
        // previous frame's step.
        base.Update();

        m_fRuntime = Time.smoothDeltaTime;


        if (m_bSplitScreenMode == true)
        {
            UpdateScreenSplit();
        }

        Target.Instance.UpdateTime(m_fRuntime);

        bool playerputting = CPlayerManager.CurPlayerInstance() && CPlayerManager.CurPlayerInstance().IsPutting();

        // The camera's distance from the hole and its height above it decide the flag scaling and
        // the wind effect below; both use a height threshold of 20 units.
        float ballholedist = Vector3.Distance(CTerrain.Instance().GetHolePos(), MainCam.transform.position);
        float camHeight = MainCam.transform.position.y - CTerrain.Instance().GetHolePos().y;

        bool flagscale = (IsFirstCam() || IsQuarterViewCam()) && camHeight > 20;

        flagscale = (flagscale && !playerputting);

        if (flagscale)
        {
            // The flag is enlarged in first-person or quarter view when the camera is more than 20
            // units above the hole and the player is not putting. The first factor grows with
            // distance and never drops below 1: 150 units away gives 3.0, and 30 units gives 1.0.
            float distscale = Mathf.Max(1.0f, ballholedist * 0.02f);
            float distscale2 = 2.0f;
            float distscale3 = 5.0f;

            CTerrain.Instance().SetFlagScale(distscale, distscale2, distscale3);
        }
        else
        {
            // Every other case restores the normal flag size.
            CTerrain.Instance().SetFlagScale(1.0f, 1.0f, 1.0f);
        }

        //==========present the wind

        bool turnonwind = (IsFirstCam() || IsQuarterViewCam()) && (camHeight < 20 || playerputting);
        // Wind plays in first-person or quarter view when the camera is less than 20 units above
        // the hole or the player is putting. Play and Stop are called only when the wanted state
        // differs from the playing state, so the effect is not restarted every frame.
        bool windplaying = Singleton<CEffectManager>.Instance.IsPlaying(INGAMEEFFECT.IGE_SAND_FLY);

        if (turnonwind && !windplaying)
        {
            Singleton<CEffectManager>.Instance.Play(INGAMEEFFECT.IGE_SAND_FLY);
        }
        else if (!turnonwind && windplaying)
        {
            Singleton<CEffectManager>.Instance.Stop(INGAMEEFFECT.IGE_SAND_FLY);
        }

        //==========present the wind

        // Update Touch Value
        if (m_eTouchState != TOUCHSTATE.TS_NONE)
        {
            // Each frame the smoothed touch position is pulled toward the latest raw position with
            // the fixed drag spring constant.
            m_sTouchAccPos = CUtil.Instance.SpringDamp(m_sTouchAccPos, m_sTouchCurrentPos, CConst.NEWCAMERA_DRAG_SPRINGCONST, m_fRuntime);
        }

        if (m_eTouchState == TOUCHSTATE.TS_BACKGROUNDTWOTOUCH)
        {
            m_sTouchAccPos2 = CUtil.Instance.SpringDamp(m_sTouchAccPos2, m_sTouchCurrentPos2, CConst.NEWCAMERA_DRAG_SPRINGCONST, m_fRuntime);
        }


        if (m_bBlurOn == true)
        {
            // Keeps the blur plane 5 units in front of the camera; LookAt toward a point offset by
            // the camera's up vector turns the plane's forward axis to the camera's up direction.
            BlurPlane.transform.position = MainCam.transform.position + MainCam.transform.forward * 5.0f;
            BlurPlane.transform.LookAt(BlurPlane.transform.position + MainCam.transform.up * 1.0f);
        }
    }

    #region SCREEN_SPLIT

    /// <summary>
    /// Makes sure the split-view camera exists, gives it the main camera's skybox material when
    /// both skyboxes are present, and leaves it inactive with split mode off. The prefab is
    /// instantiated only once and then reused on later holes.
    /// </summary>
    public void InitScreenSplit()
    {
        m_bSplitScreenMode = false;

        if (playerSplitViewCamera == null)
        {
            GameObject resource = ResourceLoader.Load("prefabs/PlayerSplitView Camera") as GameObject;

            if (resource == null)
            {
                // If the prefab cannot be loaded the method stops here, and StartScreenSplit later
                // does nothing because the camera is still null.
                Singleton<LogManager>.Instance.LogCrash("InitScreenSplit SplitViewCamera Null");
                return;
            }

            playerSplitViewCamera = GameObject.Instantiate(resource) as GameObject;
        }

        if (MainCam == null)
        {
            Singleton<LogManager>.Instance.LogCrash("InitScreenSplit MainCamera Null");
            return;
        }

        Skybox cameraSB = MainCam.GetComponent<Skybox>();
        Skybox playerCameraSB = playerSplitViewCamera.GetComponent<Skybox>();

        if (cameraSB == null || playerCameraSB == null)
        {
            Singleton<LogManager>.Instance.LogCrash("InitScreenSplit Skybox Null : " + cameraSB + ", " + playerCameraSB);
        }
        else
        {
            playerCameraSB.material = cameraSB.material;
        }

        playerSplitViewCamera.SetActive(false);
    }

    public void StartScreenSplit()
    {
        if (playerSplitViewCamera == null)
        {
            return;
        }

        // The split grows to half of the screen width.
        float blahratio = 0.5f;

        m_bSplitScreenMode = true;

        m_fMaxSplitRatio = blahratio;
        m_fCurSplitTimeRatio = 0.0f;

        playerSplitViewCamera.SetActive(true);
        // Starts with zero width at the right edge, so the split view slides in as
        // UpdateScreenSplit widens it.
        playerSplitViewCamera.GetComponent<Camera>().rect = new Rect(1.0f, 0.0f, 0.0f, 1.0f);

        /////////////////////////////////////////////////////
        bool curbunkerwedge = CPlayerManager.CurPlayerInstance().IsSteepIK();

        Vector3 playerpos = CPlayerManager.CurPlayerInstance().GetTransform().position;
        Vector3 playerfwd = CPlayerManager.CurPlayerInstance().GetTransform().forward;
        // Horizontal perpendicular of the player's forward vector, built as (-fwd.z, 0, fwd.x).
        Vector3 playerleft = new Vector3(-playerfwd.z, 0.0f, playerfwd.x); // right direction


        // Random yaw between -50 and -10 degrees. When IsSteepIK is true the camera sits 2.0 units
        // out and 1.2 up and aims 1.1 above the player's feet; otherwise it sits 2.5 out and 1.0
        // up and aims 0.9 up.
        float randangle = UnityEngine.Random.Range(-50.0f, -10.0f);
        float blahdist = curbunkerwedge ? 2.0f : 2.5f;
        float blahdistz = curbunkerwedge ? 1.2f : 1.0f;
        float blahdisty = curbunkerwedge ? 1.1f : 0.9f;

        float playersin = Mathf.Sin(randangle * CConst.D2R);
        float playercos = Mathf.Cos(randangle * CConst.D2R);

        // Rotates the perpendicular by randangle about the vertical axis with a 2D rotation in the
        // XZ plane, so the camera takes a different angle around the player each time.
        Vector3 randdir = new Vector3(playerleft.x * playercos - playerleft.z * playersin, 0.0f, playerleft.z * playercos + playerleft.x * playersin).normalized;

        Vector3 camPos = playerpos + randdir * blahdist + Vector3.up * blahdistz;

        playerSplitViewCamera.transform.position = camPos;
        playerSplitViewCamera.transform.LookAt(playerpos + Vector3.up * blahdisty);
    }

    /// <summary>
    /// Eases the progress toward 1 and resizes both viewports so that together they fill the width.
    /// With progress 0.4 the split is 0.5 × 0.4 = 0.2, so the main camera covers 0 to 0.8 and the
    /// split camera 0.8 to 1.0.
    /// </summary>
    void UpdateScreenSplit()
    {
        float blahspringconst = 1.0f;

        m_fCurSplitTimeRatio = CUtil.Instance.SpringDamp(m_fCurSplitTimeRatio, 1, blahspringconst, m_fRuntime);

        float curblahratio = m_fMaxSplitRatio * m_fCurSplitTimeRatio;

        Instance.MainCam.GetComponent<Camera>().rect = new Rect(0.0f, 0.0f, 1 - curblahratio, 1.0f);
        playerSplitViewCamera.GetComponent<Camera>().rect = new Rect(1.0f - curblahratio, 0.0f, curblahratio, 1.0f);
    }

    /// <summary>
    /// Returns the main camera to the full screen at once; the progress value stays as it is until
    /// the next StartScreenSplit sets it to 0.
    /// </summary>
    public void EndScreenSplit()
    {
        m_bSplitScreenMode = false;

        Instance.MainCam.GetComponent<Camera>().rect = new Rect(0.0f, 0.0f, 1.0f, 1.0f);

        if (playerSplitViewCamera != null)
        {
            playerSplitViewCamera.SetActive(false);
        }
    }

    public bool IsScreenSplitMode()
    {
        return m_bSplitScreenMode;
    }

    /// <summary>
    /// The same product that UpdateScreenSplit uses for the viewport widths; after EndScreenSplit
    /// it still returns the last value.
    /// </summary>
    public float GetCurScreenSplitRatio()
    {
        float curblahratio = this.m_fMaxSplitRatio * this.m_fCurSplitTimeRatio;

        return curblahratio;
    }

    public float GetHoleCamFarDistance()
    {
        return m_fMainCameraFarDistance;
    }

    #endregion

    /////////////////////////////카메라 제어 함수 ///////////////////////////////////////

    public void LookAtTowardTarget()
    {
        Vector3 curpos;
        Vector3 targetpos;

        // The look height is computed from the standard start position, not from where the camera
        // is now, so it lines up exactly only when the camera stands at that position, as after
        // MoveToStartPosition.
        curpos = Instance.GetStartPosition();
        targetpos = Target.Instance.GetFullDistPosition();

        CLUBTYPE curclubtype = CPlayerManager.CurPlayerInstance().GetClubType();

        LookAtTowardTarget(curpos, targetpos, curclubtype);
    }

    public void LookAtTowardTarget(Vector3 campos, Vector3 targetpos, CLUBTYPE clubtype)
    {
        LookAtPos(GetLookAtTowardTargetPos(campos, targetpos, clubtype));
    }

    public Vector3 GetLookAtTowardTargetPos(Vector3 campos, Vector3 targetpos, CLUBTYPE clubtype)
    {
        // Keeps the target's x and z and sets the height to the camera height plus the horizontal
        // distance times the tangent of the look angle. With the putter angle of -24 degrees and a
        // target 10 units away horizontally, the tangent is about -0.445, so the look point is
        // about 4.45 below the camera.
        float curdist = CUtilPlugin.Instance.GetDistXZ(campos, targetpos);

        float lookatangle = CConst.CAMERA_FIXEDVIEW_LOOKATANGLE;

        if (CUtil.Instance.GetClubGroup(clubtype) == eEQ_CLUB_TYPE.EQ_PUTTER)
        {
            lookatangle = -24.0f;
        }

        float y = campos.y + curdist * Mathf.Tan(lookatangle * CConst.D2R);

        return new Vector3(targetpos.x, y, targetpos.z);
    }

    public void MovePos(Vector3 movepos)
    {        
        MainCam.transform.position = movepos;
    }

    public void RotatePos(float angle)
    {
        // Orbits around the current ball position about the world vertical axis, with the angle in
        // degrees.
        RotatePos(angle, CPlayerManager.CurPlayerInstance().GetBallPos());
    }

    public void RotatePos(float angle, Vector3 pivotpos)
    {
        MainCam.transform.RotateAround(pivotpos, Vector3.up, angle);
    }

    public void LookAtPos(Vector3 lookpos, Vector3 upvector)
    {
        // Stores the look point and direction for SpringLook, GetLookPos and GetLookVector; the
        // direction is taken after LookAt from the camera's current position.
        MainCam.transform.LookAt(lookpos, upvector);

        m_sCurLook = lookpos;
        m_sCurLookVector = (lookpos - MainCam.transform.position).normalized;

    }

    public void LookAtPos(Vector3 lookpos)
    {
        MainCam.transform.LookAt(lookpos);

        m_sCurLook = lookpos;
        m_sCurLookVector = (lookpos - MainCam.transform.position).normalized;
    }

    public void Translate(Vector3 trans)
    {
        MainCam.transform.Translate(trans);
    }

    public bool ToGroundPoint(Vector2 touchedPoint, out Vector3 groundPoint)
    {
        // Flips y against Screen.height, so touchedPoint is expected with its origin at the top of
        // the screen, while Unity's screen rays use the bottom.
        Ray touchRay = MainCam.GetComponent<Camera>().ScreenPointToRay(new Vector3(touchedPoint.x, Screen.height - touchedPoint.y, 0));

        RaycastHit hitInfo = new RaycastHit();
        // The layer mask 1 << 0 tests only layer 0, Unity's Default layer; a miss returns false
        // with groundPoint set to zero.
        int layerMask = 1 << 0;
        if (Physics.Raycast(touchRay, out hitInfo, Mathf.Infinity, layerMask))
        {
            groundPoint = hitInfo.point;
            return true;
        }

        groundPoint = Vector3.zero;
        return false;
    }

    public bool IsVisible(Vector3 pos)
    {
        Ray ray = new Ray(MainCam.transform.position, pos - MainCam.transform.position);
        RaycastHit info = new RaycastHit();

        int bits = 1;

        // Casts from the camera toward pos on layer 0 and stops 0.5 units short, so a collider at
        // the point itself does not count; true means nothing on that layer lies in between.
        return !Physics.Raycast(ray, out info, Vector3.Distance(MainCam.transform.position, pos) - 0.5f, bits);
    }


    public Vector3 GetPos()
    {
        return MainCam.transform.position;
    }

    public Vector3 GetLookPos()
    {
        return m_sCurLook; ;
    }

    public Vector3 GetLookVector()
    {
        return m_sCurLookVector;
    }

    public Vector3 RegularPosition()
    {
        Vector3 ballpos = CPlayerManager.CurPlayerInstance().GetBallSourcePosition();
        Vector3 targetpos = Target.Instance.GetFullDistPosition();

        CLUBTYPE clubtype = CPlayerManager.CurPlayerInstance().GetClubType();

        return RegularPosition(ballpos, targetpos, clubtype);
    }

    /// <summary>
    /// Returns zero when there is no loaded current player. Otherwise it places the camera 3.08
    /// units behind the ball, along the horizontal ball-to-target direction, and 1.20 units above
    /// it.
    /// </summary>
    public Vector3 RegularPosition(Vector3 ballpos, Vector3 targetpos, CLUBTYPE clubtype)
    {
        if (CPlayerManager.CurPlayerInstance() == null || !CPlayerManager.CurPlayerInstance().IsLoaded())
        {
            return Vector3.zero;
        }

        Vector3 dir = new Vector3(targetpos.x - ballpos.x, 0, targetpos.z - ballpos.z).normalized;
        Vector3 perpendicul = new Vector3(dir.z, 0, -dir.x).normalized;
        Vector3 perpendicul2 = Vector3.up;

        float height = 3.08f;
        float attitude = 1.20f;

        // For putters the offsets come from the hole instead: the hole is first moved along the
        // ball-to-hole line so that its horizontal distance lies between 5 and 30.
        if (CUtil.Instance.GetClubGroup(clubtype) == eEQ_CLUB_TYPE.EQ_PUTTER)
        {
            float targetDist = 30.0f;
            float puttingLimitmaxDist = 5.0f;

            Vector3 holepos = CTerrain.Instance().GetHolePos();

            if (CUtilPlugin.Instance.GetDistXZ(holepos, ballpos) < puttingLimitmaxDist)
            {
                holepos = ballpos + CUtilPlugin.Instance.GetVectorXZ(holepos - ballpos).normalized * puttingLimitmaxDist;
            }
            else if (CUtilPlugin.Instance.GetDistXZ(holepos, ballpos) > targetDist)
            {
                holepos = ballpos + CUtilPlugin.Instance.GetVectorXZ(holepos - ballpos).normalized * targetDist;
            }

            // Example on flat ground with the hole 10 units away: height = 7.6, attitude is about
            // 3.38, and the point 40% of the way is 4 away, so the camera ends 3.6 back and 3.38
            // up. A 3-unit putt counts as 5: 1.8 back and about 1.69 up. The backward direction
            // still comes from targetpos.
            Vector3 tmpholepos = ballpos * 0.6f + holepos * 0.4f;

            height = Vector3.Distance(holepos, ballpos) * 0.76f;
            attitude = height * 0.445f;

            height -= CUtilPlugin.Instance.GetDistXZ(ballpos, tmpholepos);
        }

        return ballpos - dir * height + perpendicul2 * attitude;
    }

    public Vector3 SlightlyRightPosition()
    {
        Vector3 ballpos = CPlayerManager.CurPlayerInstance().GetBallSourcePosition();
        Vector3 targetpos = Target.Instance.GetFullDistPosition();

        return SlightlyRightPosition(ballpos, targetpos);
    }

    /// <summary>
    /// Same non-putter placement as RegularPosition, plus a shift of 0.1 units along (dir.z, 0,
    /// -dir.x); with the target straight along +z, that shift is toward +x.
    /// </summary>
    public Vector3 SlightlyRightPosition(Vector3 ballpos, Vector3 targetpos)
    {
        if (CPlayerManager.CurPlayerInstance() == null || !CPlayerManager.CurPlayerInstance().IsLoaded())
        {
            return Vector3.zero;
        }

        Vector3 dir = new Vector3(targetpos.x - ballpos.x, 0, targetpos.z - ballpos.z).normalized;
        Vector3 perpendicul = new Vector3(dir.z, 0, -dir.x).normalized;
        Vector3 perpendicul2 = Vector3.up;

        float attitude = 1.20f;
        float perpendiculLen = 0.1f;

        float height = 3.08f;

        return ballpos - dir * height + perpendicul2 * attitude + perpendicul * perpendiculLen;
    }

    /// <summary>
    /// Predicts the camera placement and look point for the next shot, aiming at the hole rather
    /// than the current target.
    /// </summary>
    public void GetNextStartPositionAndLookPosition(out Vector3 startpos, out Vector3 lookpos)
    {
        Vector3 ballpos = CPlayerManager.CurPlayerInstance().GetBallPos();
        Vector3 holepos = CTerrain.Instance().GetHolePos();

        float balldist = CUtilPlugin.Instance.GetDistXZ(ballpos, holepos);
        Vector3 targetpos = holepos;

        CLUBTYPE clubtype = CPlayerManager.CurPlayerInstance().GetClubType();

        // On TT_ROAD terrain the club is replaced only for this calculation: PW when the hole is
        // within PW distance, else SW within SW distance, else 9I. The player's club does not
        // change, and the chosen club matters only through whether its group is the putter.
        bool isGround = CPhysics.Instance.GetCurTerrainType() == TERRAINTYPE.TT_ROAD;

        if (isGround)
        {
            if (balldist < CPlayerManager.CurPlayerInstance().GetClubDist(CLUBTYPE.CT_PW))
            {
                clubtype = CLUBTYPE.CT_PW;
            }
            else if (balldist < CPlayerManager.CurPlayerInstance().GetClubDist(CLUBTYPE.CT_SW))
            {
                clubtype = CLUBTYPE.CT_SW;
            }
            else
            {
                clubtype = CLUBTYPE.CT_9I;
            }
        }

        startpos = RegularPosition(ballpos, targetpos, clubtype);
        lookpos = GetLookAtTowardTargetPos(startpos, targetpos, clubtype);
    }

    public Vector3 GetStartPosition(Vector3 ballpos, Vector3 targetpos)
    {
        CLUBTYPE clubType = CPlayerManager.CurPlayerInstance().GetClubType();

        // On the green or while putting, RegularPosition is used with the current club; everywhere
        // else SlightlyRightPosition is used.
        if (CPlayerManager.CurPlayerInstance().GetBallTerrainGroup() == TERRAINGROUP.TG_GREEN ||
            CPlayerManager.CurPlayerInstance().IsPutting())
        {
            return RegularPosition(ballpos, targetpos, clubType);
        }
        else
        {
            return SlightlyRightPosition(ballpos, targetpos);
        }
    }

    public Vector3 GetStartPosition()
    {
        Vector3 ballpos = CPlayerManager.CurPlayerInstance().GetBallSourcePosition();
        Vector3 targetpos = Target.Instance.GetFullDistPosition();

        return GetStartPosition(ballpos, targetpos);
    }

    public void MoveToStartPosition()
    {
        // Skips when there is no loaded player; otherwise it places the camera and then aims it
        // toward the target.
        if (CPlayerManager.CurPlayerInstance() == null || !CPlayerManager.CurPlayerInstance().IsLoaded())
        {
            return;
        }

        Vector3 startPosition = GetStartPosition();

        MovePos(startPosition);
        LookAtTowardTarget();
    }

    public void StartScreenBlur()
    {
        // On Android the component effect is skipped; EndScreenBlur hides the plane there instead.
        if (Application.platform == RuntimePlatform.Android)
        {
            return;
        }


        BlurEffect blur = Instance.MainCam.GetComponent<BlurEffect>();

        if (blur)
        {
            blur.enabled = true;
        }
    }

    public void EndScreenBlur()
    {
        if (Application.platform == RuntimePlatform.Android)
        {
            // Reading BlurPlane here instantiates the plane prefab if it does not exist yet, so
            // this check passes whenever the prefab loads.
            if (BlurPlane != null)
            {
                m_bBlurOn = false;
                BlurPlane.SetActiveRecursively(false);
            }

            return;
        }

        BlurEffect blur = Instance.MainCam.GetComponent<BlurEffect>();

        if (blur)
        {
            blur.enabled = false;
        }
    }

    GameObject m_sBlurPlane;

    /// <summary>
    /// Instantiated from its prefab on first read and then cached.
    /// </summary>
    public GameObject BlurPlane
    {
        get
        {
            if (m_sBlurPlane == null)
            {
                GameObject resource = ResourceLoader.Load("prefabs/BlurPlane Prefab") as GameObject;
                m_sBlurPlane = GameObject.Instantiate(resource) as GameObject;
            }

            return m_sBlurPlane;
        }
    }

    public GameObject MainCam
    {
        get
        {
            // Looked up by name only while the cache is null: "Main Camera Prefab" in the game
            // state and "Main Camera" otherwise. A failed lookup logs an error and is tried again
            // on the next read.
            if (mainCamera == null)
            {
                if (CEngine.Instance.IsInGameState())
                {
                    mainCamera = GameObject.Find("Main Camera Prefab");
                }
                else
                {
                    mainCamera = GameObject.Find("Main Camera");
                }

                if (mainCamera == null)
                {
                    Debug.LogError("Main Camera Null");
                }
            }
            return mainCamera;
        }
    }

    public GameObject PlayerShadowCam
    {
        get
        {
            if (playershadowCamera == null)
            {
                GameObject resource = ResourceLoader.Load("prefabs/PlayerShadow Camera") as GameObject;
                playershadowCamera = GameObject.Instantiate(resource) as GameObject;
            }

            return playershadowCamera;
        }
    }

    /// <summary>
    /// Null when no state is active or the active state is not a CameraBaseState; each input
    /// handler below returns at once in that case.
    /// </summary>
    public CameraBaseState CurrentCam
    {
        get
        {
            return currentState as CameraBaseState;
        }
    }

	/// <summary>
	/// Handles a one-finger release. When input is allowed and the touch began on the background, a
	/// tap of under 0.3 seconds and under 20 pixels from the start switches the view: the fixed
	/// camera goes to FirstCamera when putting and to QuarterViewCamera otherwise, and any other
	/// camera goes back to FixedCamera.
	/// </summary>
	public void onTouchUp_1(Vector2 position)
	{
		if(CurrentCam == null)
			return;

        CPlayer player = CPlayerManager.CurPlayerInstance();

		if(player.IsAllowInput())
		{
			//!< only background tiptap (quaterview <-> fixedview), background pin tiptap (goto observer)
			if(m_eTouchState == TOUCHSTATE.TS_BACKGROUND || m_eTouchState == TOUCHSTATE.TS_PINBACKGROUND)
			{
				float timeaftertap = Time.realtimeSinceStartup - m_fTouchTime;
				float distaftertap = Vector2.Distance(m_sTouchStartPos, position);

				bool istaptimegood = timeaftertap < 0.3f;
                bool istapdistgood = distaftertap < 20.0f;
				bool cantap = istaptimegood && istapdistgood;

				if(cantap)
				{
					// Observers get their target reset on every accepted tap, before the view
					// changes.
					if(IsObserverMode())
					{
						Target.Instance.ResetObserverPosition();
					}

                    if (IsFixedCam())
                    {
                        if (player.IsPutting())
                        {
                            // The early returns here and below skip ResetTouch and the hand-off to
                            // the current state, so the touch fields keep their values.
                            if (Singleton<TutorialManager>.Instance.IsControlEx())
                            {
                                return;
                            }

                            if(UI_InGameMain.isStickDrag && !UI_InGameMain.isPressKey)
                            {
                                return;
                            }

                            ChangeState("FirstCamera");
                            ((FirstCamera)currentState).SetLerpPutting(1, 0);
                        }
                        else
                        {
                            Vector3 ballpos = player.GetBallSourcePosition();
                            Vector3 pinpos = Target.Instance.GetPinPosition();

                            float checkdist = CUtilPlugin.Instance.GetDistXZ(ballpos, pinpos);

                            // When the pin is off the terrain, it is pulled back toward the ball:
                            // factors from 0.9 down in steps of 0.1 are tried while they stay
                            // above 0.1, and the first point on terrain gets the pin, with a club
                            // change if that point needs one. A pin 200 units away tries 180, then
                            // 160 units.
                            if (!CTerrain.Instance().IsTerrainExist(pinpos))
                            {
                                Vector3 tovec = CUtilPlugin.Instance.GetVectorXZ(pinpos - ballpos).normalized;

                                for (float factor = 0.9f; factor > 0.1f; factor -= 0.1f)
                                {
                                    float tmpdist = checkdist * factor;
                                    Vector3 pos = ballpos + tovec * tmpdist;

                                    if (CTerrain.Instance().IsTerrainExist(pos))
                                    {
                                        CLUBTYPE curClubType = player.GetClubType();
                                        CLUBTYPE targetClubType =  player.GetClubAtPinPosition(pos);
                                        
                                        if (targetClubType != curClubType)
                                        {
                                            player.SetClub(targetClubType);
                                        }

                                        Target.Instance.MovePinPosition(pos, true, !IsObserverMode());
                                        break;
                                    }
                                }
                            }
                            
                            if(UI_InGameMain.isStickDrag && !UI_InGameMain.isPressKey)
                            {
                                return;
                            }

                            ChangeState("QuarterViewCamera");
                        }                        
                    }
                    else
                    {
                        if (UI_InGameMain.isStickDrag && !UI_InGameMain.isPressKey)
                        {
                            return;
                        }

                        if (Singleton<TutorialManager>.Instance.IsControlEx())
                        {
                            return;
                        }

                        ChangeState("FixedCamera");
                    }
				}
			}
		}

		// Runs for each release that did not return early, so the next touch starts from TS_NONE;
		// the current state gets the event after the reset.
		ResetTouch();

        CurrentCam.onTouchUp_1(position);
    }

    public void onTouchUp_2(Vector2 position)
    {
        if (CurrentCam == null)
            return;

        ResetTouch();

        CurrentCam.onTouchUp_2(position);
    }

    public void onTap_1(Vector2 position)
    {
        if (CurrentCam == null)
            return;

        // Touch tracking starts only when input is allowed, but the current state gets the tap
        // either way.
        if (CPlayerManager.CurPlayerInstance().IsAllowInput())
        {
            StartTouch(position);
        }

        CurrentCam.onTap_1(position);
    }

    public void onTap_2(Vector2 position, Vector2 position2)
    {
        if (CurrentCam == null)
            return;

        if (CPlayerManager.CurPlayerInstance().IsAllowInput())
        {
            StartTwoTouch(position, position2);
        }

        CurrentCam.onTap_2(position, position2);
    }

    public void onTap_3(Vector2 position)
    {
        if (CurrentCam == null)
            return;

        CurrentCam.onTap_3(position);
    }

    public void onDrag_1(Gesture_1drag h)
    {
        if (CurrentCam == null)
            return;

        if (CPlayerManager.CurPlayerInstance().IsAllowInput())
        {
            // Only the one-finger states follow the drag; TS_NONE and the two-finger state leave
            // the stored positions as they are.
            if (m_eTouchState == TOUCHSTATE.TS_BACKGROUND ||
                m_eTouchState == TOUCHSTATE.TS_PINBACKGROUND ||
                m_eTouchState == TOUCHSTATE.TS_PIN)
            {
                MoveTouch(h.Pos);
            }
        }

        CurrentCam.onDrag_1(h);
    }

    public void onDrag_2(Gesture_2drag h)
    {
        if (CurrentCam == null)
            return;

        if (CPlayerManager.CurPlayerInstance().IsAllowInput())
        {
            // A second finger during a pin touch restarts tracking as a two-finger touch; a
            // TS_BACKGROUND touch is not converted and does not follow the two-finger drag.
            if (m_eTouchState == TOUCHSTATE.TS_PINBACKGROUND ||
                m_eTouchState == TOUCHSTATE.TS_PIN)
            {
                StartTwoTouch(h.Pos, h.Pos2);
            }
            else if (m_eTouchState == TOUCHSTATE.TS_BACKGROUNDTWOTOUCH)
            {
                MoveTwoTouch(h.Pos, h.Pos2);
            }
        }

        CurrentCam.onDrag_2(h);
    }

    public void ResetMainMenuCam()
    {
        // Applies only in the MainMenu scene outside GAMESTATE_ATTRIBUTE. The camera returns to
        // the main position, and the accumulated drag distance that LobbycamMove measures from its
        // anchor is set to maxMoveDist, or to 0 on iPad.
        if (CSceneMgr.Instance.CurrentScene.SceneResourceName == "MainMenu" && CEngine.Instance.GAMESTATE != ConstEHeader.eGAMESTATE.GAMESTATE_ATTRIBUTE)
        {
            MovePos(Singleton<MainMenuCamMgr>.Instance.GetCamPos(MainMenuCamMgr.eCamPos.CAMPOS_MAIN));
            Singleton<MainMenuCamMgr>.Instance.SetLookAt(Singleton<RoomManager>.Instance.MyPlayer.m_MyInfo.charType);

            // 임시로 아이패드는 카메라 무빙 불가

            if (CUtil.Instance.IsIPad())
            {
                m_fDragMoveDist = 0;
            }
            else
            {
                m_fDragMoveDist = maxMoveDist;
            }
        }
    }

    /// <summary>
    /// Moves the lobby camera along the line from an anchor point (CAMPOS_MAIN on iPad, CAMPOS_BODY
    /// elsewhere) toward pivotpos, at the accumulated drag distance. It returns false when the
    /// distance reaches either limit.
    /// </summary>
    public bool LobbycamMove(Vector3 campos, Vector3 pivotpos, float dist, bool Nagative)
    {
        Vector3 v3;

        if (CUtil.Instance.IsIPad())
        {
            v3 = Singleton<MainMenuCamMgr>.Instance.GetCamPos(MainMenuCamMgr.eCamPos.CAMPOS_MAIN);
        }
        else
        {
            v3 = Singleton<MainMenuCamMgr>.Instance.GetCamPos(MainMenuCamMgr.eCamPos.CAMPOS_BODY);
        }
        
        Vector3 moveAxis = pivotpos - v3;        

        bool movedrag = true;

        moveAxis = moveAxis.normalized;

        if (Nagative)
        {
            dist = dist * -1;
        }

        // Example: with maxMoveDist 3 and a stored distance of 2.5, dist 1 gives 3.5, which is
        // clamped to 3 and returns false without moving, so the camera stays at 2.5 rather than
        // reaching the limit. A dist of -1 instead gives 1.5 and moves there.
        m_fDragMoveDist += dist;        

        if (maxMoveDist <= m_fDragMoveDist)
        {
            m_fDragMoveDist = maxMoveDist;            
            movedrag = false;
        }
        else if (m_fDragMoveDist <= 0)
        {
            m_fDragMoveDist = 0;
            movedrag = false;
        }

        CEngine.debugmsg = m_fDragMoveDist.ToString();
        Vector3 moveVec = new Vector3(v3.x + (moveAxis.x * m_fDragMoveDist), v3.y + (moveAxis.y * m_fDragMoveDist), v3.z + (moveAxis.z * m_fDragMoveDist));

        if (movedrag == true)
        {
            MovePos(moveVec);
        }

        return movedrag;
    }
}
