/*
 * Runs a popup of tabbed free-rounding options. Each eTabType value picks one toggle and one
 * panel; InitTab shows a single panel and fills its widgets from FreeRoundingMgr, CTerrain, CGauge
 * and the current player, and the Apply methods write the edited values back and re-place the shot
 * stop position. The distance and height sliders hold world values divided by the data set's
 * mCount, and every reader multiplies back by mCount. mFlag records whether the distance, putting
 * or height change callback ran since that tab was opened, and the matching Apply methods do
 * nothing when it didn't. OnUpdate animates the wind or angle preview only while that tab is
 * current.
 */
using UnityEngine;
using UnityEngine.UI;

public class UI_FreeRoundingOpt_UGUI : UIBase
{
	/// <summary>
	/// Values double as indexes into m_Toggle, m_TabUIObject and mFlag, so the inspector arrays
	/// must follow this order. MAX is the count (8) and sizes those arrays.
	/// </summary>
	public enum eTabType
	{
	    Distance,
        TerrainType,
		Gradient,
		TargetGradient,
        Wind,
        Height,
        PuttingDistance,
        ShotInfo,
        MAX
	}

    /// <summary>
    /// Widgets of the Distance tab, filled by InitDistance and read by OnChangedDistSlider and
    /// ApplyDist. mCheckInitComplete is false while InitDistance assigns slider values, so the
    /// change callback leaves the warning text alone during setup.
    /// </summary>
    [System.Serializable]
    public class TabUI1
    {
        public UIText mText1;
        public UIText mText2;

		public Slider mSlider;
        public UIText mWarrningText;

        public bool mCheckInitComplete;
    }

    /// <summary>
    /// Widgets of the PuttingDistance tab, filled by InitBasicPuttingDistance and read by
    /// OnChangedBasicPuttingDistSlider and ApplyBasicPuttingDist.
    /// </summary>
    [System.Serializable]
    public class TabUI_PuttingDist
    {
        public UIText mText1;
        public UIText mText2;

        public Slider mSlider;
        public UIText mWarrningText;

        public bool mCheckInitComplete;
    }

    /// <summary>
    /// Widgets of the TerrainType tab. InitTerrainType writes a "min~max%" range into mDistPer1 to
    /// mDistPer4 for fairway, semi-rough, heavy rough and bunker, in that order.
    /// </summary>
    [System.Serializable]
    public class TabUI2
    {
        public UIText mDistPer1;
        public UIText mDistPer2;
        public UIText mDistPer3;
        public UIText mDistPer4;

        public UIText mWarrningText;

        /// <summary>
        /// Indexed by the FreeRoundingMgr TType value: InitTerrainType turns on the selected
        /// terrain's entry, and ApplyTType reads back which entry is on.
        /// </summary>
        public Toggle[] m_Toggle = new Toggle[4] {
             null, null, null, null
        };
    }

    /// <summary>
    /// Widgets of the Gradient tab. mSlider1 carries the left/right slope and mSlider2 the
    /// forward/back slope, as InitAngle and ApplyGrad show.
    /// </summary>
    [System.Serializable]
    public class TabUI3
    {
		public Slider mSlider1;
		public Slider mSlider2;

        public RawImage mRawImg;
        public RawImage mRawImgGauge;
        public UIText mText1;
        public UIText mText2;

        public UIText mWarrningText;

        public bool mCheckInitComplete;
    }

    /// <summary>
    /// Widgets of the TargetGradient tab, laid out like TabUI3. mSlider1 is bounded by
    /// Gradient_Putt_X and mSlider2 by Gradient_Putt_Y.
    /// </summary>
    [System.Serializable]
    public class TabUI4
    {
		public Slider mSlider1;
		public Slider mSlider2;

        public RawImage mRawImg;
        public RawImage mRawImgGauge;
        public UIText mText1;
        public UIText mText2;

        public UIText mWarrningText;

        public bool mCheckInitComplete;
    }

    /// <summary>
    /// Widgets of the Wind tab. mSlider1 is the wind direction and mSlider2 the wind speed; the min
    /// and max texts show the WindSpeed data set bounds.
    /// </summary>
    [System.Serializable]
    public class TabUI5
    {
		public Slider mSlider1;
		public Slider mSlider2;
        public RawImage mRawImg;
        public UIText mSpeedTxt;
        public UIText mMinTxt;
        public UIText mMaxTxt;

        public UIText mWarrningText;

        public bool mCheckInitComplete;
    }

    /// <summary>
    /// Widgets of the Height tab, filled by InitHeight and read by OnHeight and ApplyHeight.
    /// </summary>
    [System.Serializable]
    public class TabUI6
    {
        public UIText mText1;
        public UIText mText2;

		public Slider mSlider;

        public UIText mWarrningText;

        public bool mCheckInitComplete;
    }

    /// <summary>
    /// Widgets of the ShotInfo tab. The two toggles mirror FreeRoundingMgr's m_bRealTimeSideView
    /// and m_bShotAfterShotInfo flags.
    /// </summary>
    [System.Serializable]
    public class TabUI_ShotInfo
    {
        public UIText mTextRealTime;
        public UIText mTextOpenShotInfo;

        public Toggle mToggleRealTime;
        public Toggle mToggleOpenShotInfo;

        public bool mCheckInitComplete;
    }

	public RectTransform m_ToggleGroupRect = null;
	/// <summary>
	/// One tab button per eTabType, indexed by the enum value. InitTab sets the chosen one on, and
	/// Initalize shows or hides each one by mode.
	/// </summary>
	public Toggle[] m_Toggle = new Toggle[(int)eTabType.MAX] { null, null, null, null, null, null, null, null };
	/// <summary>
	/// One panel per eTabType. InitTab hides all of them and then shows the chosen one, so every
	/// entry must be assigned.
	/// </summary>
	public GameObject[] m_TabUIObject = new GameObject[(int)eTabType.MAX] { null, null, null, null, null, null, null, null };

	public TabUI1 m_TabUI1 = null;
    public TabUI2 m_TabUI2 = null;
    public TabUI3 m_TabUI3 = null;
    public TabUI4 m_TabUI4 = null;
    public TabUI5 m_TabUI5 = null;
    public TabUI6 m_TabUI6 = null;
    public TabUI_PuttingDist m_TabUI_PuttingDist = null;
    public TabUI_ShotInfo m_TabUI_ShotInfo = null;

    /// <summary>
    /// Per-tab flag for changes that have not been applied. InitTab clears it, the distance,
    /// putting and height change callbacks set it, and ApplyDist, ApplyBasicPuttingDist and
    /// ApplyHeight return early while it is false.
    /// </summary>
    bool[] mFlag = new bool[(int)eTabType.MAX];
    /// <summary>
    /// Tab currently shown. It gates the preview animation in OnUpdate and the early return in each
    /// OnToggle handler. InitTab writes it last, after the panel is filled.
    /// </summary>
    eTabType m_CurrentTap = eTabType.Wind;

    public override bool IsPopup { get { return true; } }

    public override void OnEnter()
    {
        base.OnEnter();

        Initalize();
    }

    public override void OnUpdate()
    {
        base.OnUpdate();

        // The preview animators take whole milliseconds. For example, smoothDeltaTime 0.0166 s
        // becomes (int)16.6, which is 16.
        if (m_CurrentTap == eTabType.Wind)
            Singleton<WindInfoRawImg>.Instance.Update((int)(Time.smoothDeltaTime * 1000));

        // Gradient and TargetGradient both drive the same AngleInfoRawImg, whose angles the Init
        // and slider callbacks of whichever tab is shown set.
        if (m_CurrentTap == eTabType.Gradient)
            Singleton<AngleInfoRawImg>.Instance.Update((int)(Time.smoothDeltaTime * 1000));

        if (m_CurrentTap == eTabType.TargetGradient)
            Singleton<AngleInfoRawImg>.Instance.Update((int)(Time.smoothDeltaTime * 1000));
    }

    public override void OnExit()
    {
        base.OnExit();
    }


    /// <summary>
    /// Lays out the tab bar for the current FreeRoundingMgr mode, then opens the tab stored in
    /// mSelectedTap. In any other mode the toggles keep their previous visibility.
    /// </summary>
    protected void Initalize()
    {
        if (Singleton<FreeRoundingMgr>.Instance.mMode == FreeRoundingMgr.FreeRoundingMode.SHOT_MODE)
        {
            // Shot mode shows six fixed tabs plus ShotInfo, and uses the wider of the two tab bar
            // sizes.
            m_ToggleGroupRect.sizeDelta = new Vector2(764.0f, 77.0f);

            // hide toggle puttingtype
            m_Toggle[(int)eTabType.Distance].gameObject.SetActive(true);
            m_Toggle[(int)eTabType.TerrainType].gameObject.SetActive(true);
            m_Toggle[(int)eTabType.Gradient].gameObject.SetActive(true);
            m_Toggle[(int)eTabType.TargetGradient].gameObject.SetActive(true);
            m_Toggle[(int)eTabType.Wind].gameObject.SetActive(true);
            m_Toggle[(int)eTabType.Height].gameObject.SetActive(true);
            m_Toggle[(int)eTabType.PuttingDistance].gameObject.SetActive(false);
            // ShotInfo is offered in either mode only when FreeRounding's parabola flag is set.
            m_Toggle[(int)eTabType.ShotInfo].gameObject.SetActive(Singleton<FreeRounding>.Instance.m_bFreeRoundingParabolaActive);
        }
        else if (Singleton<FreeRoundingMgr>.Instance.mMode == FreeRoundingMgr.FreeRoundingMode.PUTTING_MODE)
        {
            // Putting mode keeps only TargetGradient, PuttingDistance and, conditionally,
            // ShotInfo, so the tab bar is narrowed.
            m_ToggleGroupRect.sizeDelta = new Vector2(340.0f, 77.0f);

            // hide toggle
            m_Toggle[(int)eTabType.Distance].gameObject.SetActive(false);
            m_Toggle[(int)eTabType.TerrainType].gameObject.SetActive(false);
            m_Toggle[(int)eTabType.Gradient].gameObject.SetActive(false);
            m_Toggle[(int)eTabType.TargetGradient].gameObject.SetActive(true);
            m_Toggle[(int)eTabType.Wind].gameObject.SetActive(false);
            m_Toggle[(int)eTabType.Height].gameObject.SetActive(false);
            m_Toggle[(int)eTabType.PuttingDistance].gameObject.SetActive(true);
            m_Toggle[(int)eTabType.ShotInfo].gameObject.SetActive(Singleton<FreeRounding>.Instance.m_bFreeRoundingParabolaActive);
        }

        // InitTab does not compare against m_CurrentTap, so the stored tab is always filled fresh,
        // even when it equals the default Wind.
        InitTab(Singleton<FreeRoundingMgr>.Instance.mSelectedTap);
    }

    /// <summary>
    /// Closes this popup and moves into the free-round game. It switches the game mode, resets the
    /// virtual star info, removes the lobby avatar's club, records the last played mode and saves
    /// the selection, then sets the engine to GAME_READY and raises the in-game ready event.
    /// </summary>
    public void OnOpenOldVer()
    {
        Pop();

        Singleton<GameModeInfoManager>.Instance.ClickMode(GameModeInfo.eGAME_MODE_INFO.eGAME_MODE_FREEROUND);

        Singleton<LogManager>.Instance.Log("Enter freerounding");
        Singleton<FreeRounding>.Instance.SetVirtualStarInfoInit();

        Singleton<OutGameEntityManager>.Instance.HideAvatar();
        Singleton<OutGameEntityManager>.Instance.DestroyClub();

        LobbyActionMgr.Instance.mLastPlayGameMode = 1;

        LobbyActionMgr.Instance.SaveSelectData();
        CEngine.Instance.GAMESTATE = ConstEHeader.eGAMESTATE.GAME_READY;
		CSceneMgr.Instance.UIEvent (ConstEHeader.EHTYPE.EH_INGAME_GAMEREADY, "aaavvv");
    }


    #region UI Callbacks

    /// <summary>
    /// Each OnToggle handler returns when its tab is already current. Calling InitTab again would
    /// reload the widgets from the game state and clear mFlag, which would drop any edit that has
    /// not been applied.
    /// </summary>
    public void OnToggleDistance()
    {
        if (m_CurrentTap == eTabType.Distance)
            return;
        InitTab(eTabType.Distance);
    }

    public void OnToggleBasicPuttingDistance()
    {
        if (m_CurrentTap == eTabType.PuttingDistance)
            return;
        InitTab(eTabType.PuttingDistance);
    }

    public void OnToggleWind()
    {
        if (m_CurrentTap == eTabType.Wind)
            return;
        InitTab(eTabType.Wind);
    }

    public void OnToggleTerrainType()
    {
        if (m_CurrentTap == eTabType.TerrainType)
            return;
        InitTab(eTabType.TerrainType);
    }

    public void OnToggleGradient()
    {
        if (m_CurrentTap == eTabType.Gradient)
            return;
        InitTab(eTabType.Gradient);
    }

    public void OnToggleTargetGradient()
    {
        if (m_CurrentTap == eTabType.TargetGradient)
            return;
        InitTab(eTabType.TargetGradient);
    }

    public void OnToggleHeight()
    {
        if (m_CurrentTap == eTabType.Height)
            return;
        InitTab(eTabType.Height);
    }

    public void OnToggleShotInfo()
    {
        if (m_CurrentTap == eTabType.ShotInfo)
            return;
        InitTab(eTabType.ShotInfo);
    }
    #endregion



    #region Tab
    /// <summary>
    /// Switches to a tab. It clears that tab's pending flag, shows only its panel, fills its
    /// widgets, marks its toggle on and records it as current. The Init call runs before
    /// m_CurrentTap changes, so during the Init the previous tab is still current.
    /// </summary>
    public void InitTab(eTabType type)
    {
        // The flag is cleared before the Init runs. A change callback fired by the Init's own
        // slider assignments can set it again.
        mFlag[(int)type] = false;

        // Every panel is hidden first, which includes the one about to be shown, so exactly one
        // panel ends up active.
        for (int i = 0; i < m_TabUIObject.Length; ++i)
        {
            m_TabUIObject[i].SetActive(false);
        }

        m_TabUIObject[(int)type].SetActive(true);


        switch (type)
        {
            case eTabType.Distance:
                InitDistance();
                break;
            case eTabType.PuttingDistance:
                InitBasicPuttingDistance();
                break;
            case eTabType.Wind:
                InitWind();
                break;
            case eTabType.TerrainType:
                InitTerrainType();
                break;
            case eTabType.Gradient:
                InitAngle();
                break;
            case eTabType.TargetGradient:
                InitTargetAngle();
                break;
            case eTabType.Height:
                InitHeight();
                break;
            case eTabType.ShotInfo:
                InitShotInfo();
                break;
        }

        m_Toggle[(int)type].isOn = true;
        m_CurrentTap = type;
    }
    #endregion



    #region Distance

    /// <summary>
    /// Sets the distance slider's bounds and value in mCount units. For example, with mMin 50, mMax
    /// 300, mCount 10 and a current distance of 200, the slider runs from 5 to 30 at 20, and the
    /// label shows 200.
    /// </summary>
    void InitDistance()
    {
        m_TabUI1.mCheckInitComplete = false;
        m_TabUI1.mWarrningText.text = string.Empty;

        // A shot count above 1 shows the Freeround_Option_Change text. Otherwise the warning stays
        // empty until a change callback fills it.
        if (CPlayerManager.CurPlayerInstance().GetShotCount() > 1)
            m_TabUI1.mWarrningText.text = Singleton<LocalizedMgr>.Instance.GetLocalText("Freeround_Option_Change");
        
        // With the putting terrain selected, the lower bound uses 40 instead of the data set's
        // mMin. ApplyTType also places the start exactly 40 away when switching to putting.
        if (Singleton<FreeRoundingMgr>.Instance.GetSelectedTerrain() == (int)FreeRoundingMgr.TType.PUTTING)
        {
            m_TabUI1.mSlider.minValue = 40 / Singleton<FreeRoundingMgr>.Instance.mDataSet["Distance_Shot"].mCount; 
        }
        else
        {
            m_TabUI1.mSlider.minValue = Singleton<FreeRoundingMgr>.Instance.mDataSet["Distance_Shot"].mMin / Singleton<FreeRoundingMgr>.Instance.mDataSet["Distance_Shot"].mCount;
        }
        m_TabUI1.mSlider.maxValue = Singleton<FreeRoundingMgr>.Instance.mDataSet["Distance_Shot"].mMax / Singleton<FreeRoundingMgr>.Instance.mDataSet["Distance_Shot"].mCount;

        GameObject startTerrain = Singleton<FreeRoundingMgr>.Instance.GetStartTerrain();
        GameObject Hole = Singleton<FreeRoundingMgr>.Instance.H1;

        // Distance is measured in the horizontal XZ plane only, so height differences between the
        // start terrain and H1 don't count.
        float dist = Vector2.Distance(new Vector2(startTerrain.transform.position.x, startTerrain.transform.position.z),
          new Vector2(Hole.transform.position.x, Hole.transform.position.z));

        m_TabUI1.mSlider.value = dist / Singleton<FreeRoundingMgr>.Instance.mDataSet["Distance_Shot"].mCount;
        m_TabUI1.mText1.text = Singleton<CUnitManager>.Instance.GetDistanceString(dist, "n1");
        m_TabUI1.mCheckInitComplete = true;
    }

    /// <summary>
    /// Same scheme as InitDistance, using the Distance_Putt data set and the putting position from
    /// FreeRoundingMgr in place of the start terrain.
    /// </summary>
    void InitBasicPuttingDistance()
    {
        m_TabUI_PuttingDist.mCheckInitComplete = false;
        m_TabUI_PuttingDist.mWarrningText.text = string.Empty;

        if (CPlayerManager.CurPlayerInstance().GetShotCount() > 1)
            m_TabUI_PuttingDist.mWarrningText.text = Singleton<LocalizedMgr>.Instance.GetLocalText("Freeround_Option_Change");
        
        m_TabUI_PuttingDist.mSlider.minValue = Singleton<FreeRoundingMgr>.Instance.mDataSet["Distance_Putt"].mMin / Singleton<FreeRoundingMgr>.Instance.mDataSet["Distance_Putt"].mCount;
        m_TabUI_PuttingDist.mSlider.maxValue = Singleton<FreeRoundingMgr>.Instance.mDataSet["Distance_Putt"].mMax / Singleton<FreeRoundingMgr>.Instance.mDataSet["Distance_Putt"].mCount;

        Vector3 puttingPos = Singleton<FreeRoundingMgr>.Instance.GetPuttingPos();
        GameObject Hole = Singleton<FreeRoundingMgr>.Instance.H1;

        float dist = Vector2.Distance(new Vector2(puttingPos.x, puttingPos.z),
            new Vector2(Hole.transform.position.x, Hole.transform.position.z));

        // The slider holds distance divided by mCount, like its bounds;
        // OnChangedBasicPuttingDistSlider and ApplyBasicPuttingDist multiply back by mCount.
        m_TabUI_PuttingDist.mSlider.value = dist / Singleton<FreeRoundingMgr>.Instance.mDataSet["Distance_Putt"].mCount;
        m_TabUI_PuttingDist.mText1.text = Singleton<CUnitManager>.Instance.GetDistanceString(dist, "n1");
        m_TabUI_PuttingDist.mCheckInitComplete = true;
    }
    #endregion


    #region Angle
    /// <summary>
    /// Keeps |mSlider1| + |mSlider2| within Gradient_Y's mMax by pulling mSlider1 toward zero by
    /// the excess, while mSlider2 keeps its value. For example, with mMax 10, mSlider1 at 7 and
    /// mSlider2 at -5, the sum is 12, so mSlider1 drops by 2 to 5. It then pushes the forward/back
    /// angle to the preview and relabels both axes.
    /// </summary>
    public void OnGradientY()
    {
        if (Mathf.Abs(m_TabUI3.mSlider2.value) + Mathf.Abs(m_TabUI3.mSlider1.value) > Singleton<FreeRoundingMgr>.Instance.mDataSet["Gradient_Y"].mMax)
        {
            if (m_TabUI3.mSlider1.value > 0)
                m_TabUI3.mSlider1.value -= Mathf.Abs(m_TabUI3.mSlider2.value) + Mathf.Abs(m_TabUI3.mSlider1.value) - Singleton<FreeRoundingMgr>.Instance.mDataSet["Gradient_Y"].mMax;
            else
                m_TabUI3.mSlider1.value += Mathf.Abs(m_TabUI3.mSlider2.value) + Mathf.Abs(m_TabUI3.mSlider1.value) - Singleton<FreeRoundingMgr>.Instance.mDataSet["Gradient_Y"].mMax;
        }

        // Only the forward/back angle is pushed here. The left/right angle in the preview is
        // whatever was set last, so the labels read both back from AngleInfoRawImg.
        Singleton<AngleInfoRawImg>.Instance.SetAngFB(m_TabUI3.mSlider2.value);

        float fb = Singleton<AngleInfoRawImg>.Instance.GetFB();
        float lr = Singleton<AngleInfoRawImg>.Instance.GetLR();

        // A negative fb reads strkey_DN, a positive one strkey_UP, and zero gets no prefix. The
        // magnitude is truncated toward zero, so -3.8 shows as the DN text followed by 3°.
        string textDN = (fb < 0 ? Singleton<LocalizedMgr>.Instance.GetLocalText("strkey_DN") : (fb > 0 ? Singleton<LocalizedMgr>.Instance.GetLocalText("strkey_UP") : string.Empty))
            + Mathf.Abs((int)fb).ToString() + "°";

        string textLR = (lr < 0 ? Singleton<LocalizedMgr>.Instance.GetLocalText("strkey_R") : (lr > 0 ? Singleton<LocalizedMgr>.Instance.GetLocalText("strkey_L") : string.Empty))
            + Mathf.Abs((int)lr).ToString() + "°";

        m_TabUI3.mText1.text = textLR;
        m_TabUI3.mText2.text = textDN;

        // The check message replaces the warning only after init has finished and only if it isn't
        // already there, so repeated drags don't rewrite the text.
        if (m_TabUI3.mCheckInitComplete
            && !m_TabUI3.mWarrningText.text.Contains(Singleton<LocalizedMgr>.Instance.GetLocalText("Freeround_Option_Check")))
            m_TabUI3.mWarrningText.text = Singleton<LocalizedMgr>.Instance.GetLocalText("Freeround_Option_Check");
    }

    /// <summary>
    /// Mirror of OnGradientY against Gradient_X's mMax. Here mSlider2 absorbs the excess, and the
    /// left/right angle from mSlider1 is pushed to the preview.
    /// </summary>
    public void OnGradientX()
    {
        if (Mathf.Abs(m_TabUI3.mSlider1.value) + Mathf.Abs(m_TabUI3.mSlider2.value) > Singleton<FreeRoundingMgr>.Instance.mDataSet["Gradient_X"].mMax)
        {
            if (m_TabUI3.mSlider2.value > 0)
                m_TabUI3.mSlider2.value -= Mathf.Abs(m_TabUI3.mSlider1.value) + Mathf.Abs(m_TabUI3.mSlider2.value) - Singleton<FreeRoundingMgr>.Instance.mDataSet["Gradient_X"].mMax;
            else
                m_TabUI3.mSlider2.value += Mathf.Abs(m_TabUI3.mSlider1.value) + Mathf.Abs(m_TabUI3.mSlider2.value) - Singleton<FreeRoundingMgr>.Instance.mDataSet["Gradient_X"].mMax;
        }

        Singleton<AngleInfoRawImg>.Instance.SetAngLR(m_TabUI3.mSlider1.value);

        float fb = Singleton<AngleInfoRawImg>.Instance.GetFB();
        float lr = Singleton<AngleInfoRawImg>.Instance.GetLR();

        string textDN = (fb < 0 ? Singleton<LocalizedMgr>.Instance.GetLocalText("strkey_DN") : (fb > 0 ? Singleton<LocalizedMgr>.Instance.GetLocalText("strkey_UP") : string.Empty))
            + Mathf.Abs((int)fb).ToString() + "°";

        string textLR = (lr < 0 ? Singleton<LocalizedMgr>.Instance.GetLocalText("strkey_R") : (lr > 0 ? Singleton<LocalizedMgr>.Instance.GetLocalText("strkey_L") : string.Empty))
            + Mathf.Abs((int)lr).ToString() + "°";

        m_TabUI3.mText1.text = textLR;
        m_TabUI3.mText2.text = textDN;

        if (m_TabUI3.mCheckInitComplete
            && !m_TabUI3.mWarrningText.text.Contains(Singleton<LocalizedMgr>.Instance.GetLocalText("Freeround_Option_Check")))
            m_TabUI3.mWarrningText.text = Singleton<LocalizedMgr>.Instance.GetLocalText("Freeround_Option_Check");
    }

    /// <summary>
    /// Same clamp and relabel as OnGradientY, applied to the TargetGradient widgets and bounded by
    /// Gradient_Putt_Y's mMax.
    /// </summary>
    public void OnTargetGradientY()
    {
        if (Mathf.Abs(m_TabUI4.mSlider2.value) + Mathf.Abs(m_TabUI4.mSlider1.value) > Singleton<FreeRoundingMgr>.Instance.mDataSet["Gradient_Putt_Y"].mMax)
        {
            if (m_TabUI4.mSlider1.value > 0)
                m_TabUI4.mSlider1.value -= Mathf.Abs(m_TabUI4.mSlider2.value) + Mathf.Abs(m_TabUI4.mSlider1.value) - Singleton<FreeRoundingMgr>.Instance.mDataSet["Gradient_Putt_Y"].mMax;
            else
                m_TabUI4.mSlider1.value += Mathf.Abs(m_TabUI4.mSlider2.value) + Mathf.Abs(m_TabUI4.mSlider1.value) - Singleton<FreeRoundingMgr>.Instance.mDataSet["Gradient_Putt_Y"].mMax;
        }

        Singleton<AngleInfoRawImg>.Instance.SetAngFB(m_TabUI4.mSlider2.value);

        float fb = Singleton<AngleInfoRawImg>.Instance.GetFB();
        float lr = Singleton<AngleInfoRawImg>.Instance.GetLR();

        string textDN = (fb < 0 ? Singleton<LocalizedMgr>.Instance.GetLocalText("strkey_DN") : (fb > 0 ? Singleton<LocalizedMgr>.Instance.GetLocalText("strkey_UP") : string.Empty))
            + Mathf.Abs((int)fb).ToString() + "°";

        string textLR = (lr < 0 ? Singleton<LocalizedMgr>.Instance.GetLocalText("strkey_R") : (lr > 0 ? Singleton<LocalizedMgr>.Instance.GetLocalText("strkey_L") : string.Empty))
            + Mathf.Abs((int)lr).ToString() + "°";

        m_TabUI4.mText1.text = textLR;
        m_TabUI4.mText2.text = textDN;

        if (m_TabUI4.mCheckInitComplete
            && !m_TabUI4.mWarrningText.text.Contains(Singleton<LocalizedMgr>.Instance.GetLocalText("Freeround_Option_Check")))
            m_TabUI4.mWarrningText.text = Singleton<LocalizedMgr>.Instance.GetLocalText("Freeround_Option_Check");
    }

    /// <summary>
    /// Same clamp and relabel as OnGradientX, applied to the TargetGradient widgets and bounded by
    /// Gradient_Putt_X's mMax.
    /// </summary>
    public void OnTargetGradientX()
    {
        if (Mathf.Abs(m_TabUI4.mSlider1.value) + Mathf.Abs(m_TabUI4.mSlider2.value) > Singleton<FreeRoundingMgr>.Instance.mDataSet["Gradient_Putt_X"].mMax)
        {
            if (m_TabUI4.mSlider2.value > 0)
                m_TabUI4.mSlider2.value -= Mathf.Abs(m_TabUI4.mSlider1.value) + Mathf.Abs(m_TabUI4.mSlider2.value) - Singleton<FreeRoundingMgr>.Instance.mDataSet["Gradient_Putt_X"].mMax;
            else
                m_TabUI4.mSlider2.value += Mathf.Abs(m_TabUI4.mSlider1.value) + Mathf.Abs(m_TabUI4.mSlider2.value) - Singleton<FreeRoundingMgr>.Instance.mDataSet["Gradient_Putt_X"].mMax;
        }

        Singleton<AngleInfoRawImg>.Instance.SetAngLR(m_TabUI4.mSlider1.value);

        float fb = Singleton<AngleInfoRawImg>.Instance.GetFB();
        float lr = Singleton<AngleInfoRawImg>.Instance.GetLR();

        string textDN = (fb < 0 ? Singleton<LocalizedMgr>.Instance.GetLocalText("strkey_DN") : (fb > 0 ? Singleton<LocalizedMgr>.Instance.GetLocalText("strkey_UP") : string.Empty))
            + Mathf.Abs((int)fb).ToString() + "°";

        string textLR = (lr < 0 ? Singleton<LocalizedMgr>.Instance.GetLocalText("strkey_R") : (lr > 0 ? Singleton<LocalizedMgr>.Instance.GetLocalText("strkey_L") : string.Empty))
            + Mathf.Abs((int)lr).ToString() + "°";

        m_TabUI4.mText1.text = textLR;
        m_TabUI4.mText2.text = textDN;

        if (m_TabUI4.mCheckInitComplete
            && !m_TabUI4.mWarrningText.text.Contains(Singleton<LocalizedMgr>.Instance.GetLocalText("Freeround_Option_Check")))
            m_TabUI4.mWarrningText.text = Singleton<LocalizedMgr>.Instance.GetLocalText("Freeround_Option_Check");
    }
    #endregion


    #region Refresh
    /// <summary>
    /// Does nothing when the shot count is exactly 1. Otherwise, in shot mode, it puts the player
    /// back at FreeRoundingMgr's terrain position and sets the shot count to 1. In putting mode it
    /// changes nothing.
    /// </summary>
    public void Reset()
    {
        int shotCount = CPlayerManager.CurPlayerInstance().GetShotCount();
        if (shotCount == 1)
            return;

        if (Singleton<FreeRoundingMgr>.Instance.mMode == FreeRoundingMgr.FreeRoundingMode.SHOT_MODE)
        {
            Vector3 pos = Singleton<FreeRoundingMgr>.Instance.GetTerrainPosition();
            CPlayerManager.MyPlayerInstance().GAME_NOT_GAME_UNPLAYABLE(pos);
            CPlayerManager.MyPlayerInstance().SetShotCount(1);
        }
    }

    /// <summary>
    /// Reset runs before the flag check, so the player is returned to the start even when the
    /// slider wasn't moved. The slider value is multiplied by mCount to turn it back into a world
    /// distance.
    /// </summary>
    public void ApplyDist()
    {
        Reset();
        if (!mFlag[(int)eTabType.Distance])
            return;
        ApplyDist(m_TabUI1.mSlider.value * Singleton<FreeRoundingMgr>.Instance.mDataSet["Distance_Shot"].mCount);
    }

    /// <summary>
    /// Scales the start terrain's offset from H1 so that its horizontal length becomes newdist,
    /// keeping the start's own height. For example, with the start at (0,y,100) and H1 at the
    /// origin, dist is 100, and newdist 150 gives a ratio of 1.5 and a new position of (0,y,150).
    /// The start and H1 must differ in XZ, because dist is the divisor.
    /// </summary>
    public void ApplyDist(float newdist)
    {
        GameObject startTerrain = Singleton<FreeRoundingMgr>.Instance.GetStartTerrain();
        GameObject Hole = Singleton<FreeRoundingMgr>.Instance.H1;

        float dist = Vector2.Distance(new Vector2(startTerrain.transform.position.x, startTerrain.transform.position.z),
            new Vector2(Hole.transform.position.x, Hole.transform.position.z));
        
        float changeDistance = newdist / dist;
        Vector3 distDir = (startTerrain.transform.position - Hole.transform.position) * changeDistance;
        Singleton<FreeRoundingMgr>.Instance.SetPosition(new Vector3(Hole.transform.position.x + distDir.x, startTerrain.transform.position.y, Hole.transform.position.z + distDir.z));

        RefreshPlayerPos();
    }

    /// <summary>
    /// Unlike ApplyDist, this calls no Reset. The overload sets the shot count to 1 itself.
    /// </summary>
    public void ApplyBasicPuttingDist()
    {
        if (!mFlag[(int)eTabType.PuttingDistance])
            return;
        ApplyBasicPuttingDist(m_TabUI_PuttingDist.mSlider.value * Singleton<FreeRoundingMgr>.Instance.mDataSet["Distance_Putt"].mCount);
    }

    /// <summary>
    /// The putting position lies on the z axis at newdist, with a height of 0 until
    /// RefreshBasicPuttingPlayerPos fills in the terrain height. The player is moved there and the
    /// shot count is set back to 1.
    /// </summary>
    public void ApplyBasicPuttingDist(float newdist)
    {
        Singleton<FreeRoundingMgr>.Instance.SetPuttingPos(new Vector3(0.0f, 0.0f, newdist));
        CPlayerManager.MyPlayerInstance().GAME_NOT_GAME_UNPLAYABLE(new Vector3(0.0f, 0.0f, newdist));
        CPlayerManager.MyPlayerInstance().SetShotCount(1);

        RefreshBasicPuttingPlayerPos();
    }

    /// <summary>
    /// Copies the start terrain's position, offset by 0.001 in x and raised to the terrain height
    /// plus BALL_RADIUS, into the physics shot stop position and terrain type. The player is then
    /// placed from that data.
    /// </summary>
    public void RefreshPlayerPos()
    {
        GameObject startTerrain = Singleton<FreeRoundingMgr>.Instance.GetStartTerrain();
        Vector3 newpos = startTerrain.transform.position + new Vector3(0.001f, 0.0f, 0.0f);
        newpos.y = CTerrain.Instance().GetTerrainHeight(newpos) + gs.CConst.BALL_RADIUS;
        CPhysics.Instance.m_CShotInfo.m_sShotStopPos = newpos;
        CPhysics.Instance.m_CShotInfo.m_eShotStopTerrainType = CTerrain.Instance().GetTerrainType(newpos);

        CPlayerManager.MyPlayerInstance().SetPosForFreeRounding(true);
    }

    /// <summary>
    /// Grounds the stored putting position at terrain height plus BALL_RADIUS and writes it back to
    /// FreeRoundingMgr, so later reads of GetPuttingPos carry the correct height. It then sets the
    /// shot stop data and places the player.
    /// </summary>
    public void RefreshBasicPuttingPlayerPos()
    {
        Vector3 newpos = Singleton<FreeRoundingMgr>.Instance.GetPuttingPos();
        newpos.y = CTerrain.Instance().GetTerrainHeight(newpos) + gs.CConst.BALL_RADIUS;
        Singleton<FreeRoundingMgr>.Instance.SetPuttingPos(newpos);
        CPhysics.Instance.m_CShotInfo.m_sShotStopPos = newpos;
        CPhysics.Instance.m_CShotInfo.m_eShotStopTerrainType = CTerrain.Instance().GetTerrainType(newpos);

        CPlayerManager.MyPlayerInstance().SetPosForFreeRounding(true);
    }

    /// <summary>
    /// Applies the terrain type whose toggle is on. When several toggles are on the highest index
    /// wins, and when none is on index 0 is used. Returns early if that type is already selected,
    /// though Reset has already run by then.
    /// </summary>
    public void ApplyTType()
    {
        Reset();

        int checkIndex = 0;
        for (int i = 0; i < (int)FreeRoundingMgr.TType.MAX; ++i)
        {
            if (m_TabUI2.m_Toggle[i].isOn == true)
                checkIndex = i;
        }

        int terrainType = Singleton<FreeRoundingMgr>.Instance.GetSelectedTerrain();
        if (terrainType == checkIndex)
            return;

        Singleton<FreeRoundingMgr>.Instance.ChangeTerrain(checkIndex);
        GameObject startTerrain = Singleton<FreeRoundingMgr>.Instance.GetStartTerrain();
        GameObject Hole = Singleton<FreeRoundingMgr>.Instance.H1;

        Singleton<FreeRoundingMgr>.Instance.ActiveTerrain((FreeRoundingMgr.TType)checkIndex);

        // Entering putting sets the distance to 40. Leaving putting for another type restores
        // Distance_Shot's mDefault. Switching between two other types keeps the current distance.
        if (checkIndex == (int)FreeRoundingMgr.TType.PUTTING)
        {
            ApplyDist(40.0f);
        }
        else if(terrainType == (int)FreeRoundingMgr.TType.PUTTING)
        {
            ApplyDist(Singleton<FreeRoundingMgr>.Instance.mDataSet["Distance_Shot"].mDefault);
        }

        // ApplyDist already refreshes the position when it runs, so this call covers the case
        // where no distance change was made.
        RefreshPlayerPos();
    }

    /// <summary>
    /// The slider value times mCount becomes the start terrain's absolute y, with x and z kept.
    /// Like ApplyDist, this returns without moving the start unless OnHeight ran since the tab
    /// opened.
    /// </summary>
    public void ApplyHeight()
    {
        Reset();
        if (!mFlag[(int)eTabType.Height])
            return;

        GameObject startTerrain = Singleton<FreeRoundingMgr>.Instance.GetStartTerrain();
        GameObject Hole = Singleton<FreeRoundingMgr>.Instance.H1;

        Singleton<FreeRoundingMgr>.Instance.SetPosition(new Vector3(startTerrain.transform.position.x, m_TabUI6.mSlider.value * Singleton<FreeRoundingMgr>.Instance.mDataSet["Height"].mCount, startTerrain.transform.position.z));

        RefreshPlayerPos();
    }

    public void ApplyWind()
    {
        Reset();
        // The slider values are stored unrounded, but SetWind gets them truncated to int and in
        // speed-then-angle order. For example, a speed of 3.7 is passed as 3.
        CTerrain.Instance().m_fCurWindAngle = m_TabUI5.mSlider1.value;
        CTerrain.Instance().m_fCurWindSpeed = m_TabUI5.mSlider2.value;
        // Raising mRefresh asks the wind display to redraw with the new values.
        UI_WindInfo.Instance.mRefresh = true;

        CTerrain.Instance().SetWind((int)CTerrain.Instance().m_fCurWindSpeed, (int)CTerrain.Instance().m_fCurWindAngle);
    }

    public void ApplyGrad()
    {
        Reset();

        GameObject startTerrain = Singleton<FreeRoundingMgr>.Instance.GetStartTerrain();
        Vector3 HolePos = Target.Instance.GetPinPosition();
        Vector3 ShotPos = CameraManager.Instance.GetPos();
        Vector3 ShormalizedVector3 = CUtilPlugin.Instance.GetVectorXZ(CameraManager.Instance.MainCam.transform.forward).normalized;

        float fFB = CGauge.Instance.GetSlopeFB();
        float fLR = CGauge.Instance.GetSlopeLR();

        // The new slope is packed as (forward/back from mSlider2, 0, left/right from mSlider1).
        // The values read above don't feed into it.
        Singleton<FreeRoundingMgr>.Instance.SetAngle(new Vector3(m_TabUI3.mSlider2.value, 0.0f, m_TabUI3.mSlider1.value));

        RefreshPlayerPos();
    }

    /// <summary>
    /// In shot mode this resets the player and re-places it from the start terrain. In putting mode
    /// there is no Reset; the ball is placed again at the current putting distance, which is the z
    /// that ApplyBasicPuttingDist stores.
    /// </summary>
    public void ApplyTargetGrad()
    {
        if (Singleton<FreeRoundingMgr>.Instance.mMode == FreeRoundingMgr.FreeRoundingMode.SHOT_MODE)
        {
            Reset();

            Singleton<FreeRoundingMgr>.Instance.SetTargetAngle(new Vector3(m_TabUI4.mSlider2.value, 0.0f, m_TabUI4.mSlider1.value));
            RefreshPlayerPos();
        }
        else if (Singleton<FreeRoundingMgr>.Instance.mMode == FreeRoundingMgr.FreeRoundingMode.PUTTING_MODE)
        {
            Singleton<FreeRoundingMgr>.Instance.SetTargetAngle(new Vector3(m_TabUI4.mSlider2.value, 0.0f, m_TabUI4.mSlider1.value));

            ApplyBasicPuttingDist(Singleton<FreeRoundingMgr>.Instance.GetPuttingPos().z);       // resend ball pos
        }
    }

    /// <summary>
    /// Writes the given number and a fixed string to the Unity log.
    /// </summary>
    public void TestA(int a)
    {
        Debug.Log(a);
        Debug.Log("Test");
    }
    /// <summary>
    /// Writes both numbers to the Unity log.
    /// </summary>
    public void TestS(int a, int b)
    {
        Debug.Log(a);
        Debug.Log(b);
    }
    #endregion Refresh



    #region Callback
    /// <summary>
    /// Updates the label from the slider value times mCount and marks the Distance change as
    /// pending for ApplyDist.
    /// </summary>
    public void OnChangedDistSlider()
    {
        m_TabUI1.mText1.text = Singleton<CUnitManager>.Instance.GetDistanceString(m_TabUI1.mSlider.value * Singleton<FreeRoundingMgr>.Instance.mDataSet["Distance_Shot"].mCount, "n1");
        mFlag[(int)eTabType.Distance] = true;
        if (m_TabUI1.mCheckInitComplete
            && !m_TabUI1.mWarrningText.text.Contains(Singleton<LocalizedMgr>.Instance.GetLocalText("Freeround_Option_Check")))
            m_TabUI1.mWarrningText.text = Singleton<LocalizedMgr>.Instance.GetLocalText("Freeround_Option_Check");
    }

    /// <summary>
    /// Putting counterpart of OnChangedDistSlider, using the Distance_Putt data set's mCount and
    /// the PuttingDistance flag.
    /// </summary>
    public void OnChangedBasicPuttingDistSlider()
    {
        m_TabUI_PuttingDist.mText1.text = Singleton<CUnitManager>.Instance.GetDistanceString(m_TabUI_PuttingDist.mSlider.value * Singleton<FreeRoundingMgr>.Instance.mDataSet["Distance_Putt"].mCount, "n1");
        mFlag[(int)eTabType.PuttingDistance] = true;
        if (m_TabUI_PuttingDist.mCheckInitComplete
            && !m_TabUI_PuttingDist.mWarrningText.text.Contains(Singleton<LocalizedMgr>.Instance.GetLocalText("Freeround_Option_Check")))
            m_TabUI_PuttingDist.mWarrningText.text = Singleton<LocalizedMgr>.Instance.GetLocalText("Freeround_Option_Check");
    }

    /// <summary>
    /// The terrain-type buttons only post the check message. Unlike the slider tabs, these handlers
    /// check no init flag; the choice itself is read later by ApplyTType.
    /// </summary>
    public void OnFairway()
    {
        if (!m_TabUI2.mWarrningText.text.Contains(Singleton<LocalizedMgr>.Instance.GetLocalText("Freeround_Option_Check")))
            m_TabUI2.mWarrningText.text = Singleton<LocalizedMgr>.Instance.GetLocalText("Freeround_Option_Check");
    }

    public void OnRough()
    {
        if (!m_TabUI2.mWarrningText.text.Contains(Singleton<LocalizedMgr>.Instance.GetLocalText("Freeround_Option_Check")))
            m_TabUI2.mWarrningText.text = Singleton<LocalizedMgr>.Instance.GetLocalText("Freeround_Option_Check");
    }

    public void OnHeavyRough()
    {
        if (!m_TabUI2.mWarrningText.text.Contains(Singleton<LocalizedMgr>.Instance.GetLocalText("Freeround_Option_Check")))
            m_TabUI2.mWarrningText.text = Singleton<LocalizedMgr>.Instance.GetLocalText("Freeround_Option_Check");
    }

    public void OnBunker()
    {
        if (!m_TabUI2.mWarrningText.text.Contains(Singleton<LocalizedMgr>.Instance.GetLocalText("Freeround_Option_Check")))
            m_TabUI2.mWarrningText.text = Singleton<LocalizedMgr>.Instance.GetLocalText("Freeround_Option_Check");
    }

    void Apply()
    {

    }
    #endregion



    #region Wind
    /// <summary>
    /// Posts the check message once the Wind tab has finished init. The slider values are read only
    /// when ApplyWind runs.
    /// </summary>
    public void OnWindAlarm()
    {
        if (m_TabUI5.mCheckInitComplete
            && !m_TabUI5.mWarrningText.text.Contains(Singleton<LocalizedMgr>.Instance.GetLocalText("Freeround_Option_Check")))
            m_TabUI5.mWarrningText.text = Singleton<LocalizedMgr>.Instance.GetLocalText("Freeround_Option_Check");
    }

    /// <summary>
    /// The preview takes whole degrees, so the slider value is truncated.
    /// </summary>
    public void OnWindDir()
    {
        Singleton<WindInfoRawImg>.Instance.SetDir((int)m_TabUI5.mSlider1.value);
    }

    /// <summary>
    /// The direction is set again along with the speed. The label shows the raw slider value
    /// followed by the localized wind unit.
    /// </summary>
    public void OnWindSpeed()
    {
        Singleton<WindInfoRawImg>.Instance.SetSpeed((int)m_TabUI5.mSlider2.value);
        Singleton<WindInfoRawImg>.Instance.SetDir((int)m_TabUI5.mSlider1.value);
        m_TabUI5.mSpeedTxt.text = m_TabUI5.mSlider2.value.ToString() + Singleton<LocalizedMgr>.Instance.GetLocalText("Freeround_Unit_Wind");
    }
    #endregion



    #region Height
    public void OnHeightAlarm()
    {
        if (m_TabUI6.mCheckInitComplete
            && !m_TabUI6.mWarrningText.text.Contains(Singleton<LocalizedMgr>.Instance.GetLocalText("Freeround_Option_Check")))
            m_TabUI6.mWarrningText.text = Singleton<LocalizedMgr>.Instance.GetLocalText("Freeround_Option_Check");
    }

    /// <summary>
    /// Refreshes the height label from the slider value times mCount and marks the Height change as
    /// pending for ApplyHeight.
    /// </summary>
    public void OnHeight()
    {
		m_TabUI6.mText1.text = string.Format(Singleton<LocalizedMgr>.Instance.GetLocalText("Freeround_Option_Height_Detail"));
        m_TabUI6.mText2.text = Singleton<CUnitManager>.Instance.GetHeightString(m_TabUI6.mSlider.value * Singleton<FreeRoundingMgr>.Instance.mDataSet["Height"].mCount, "n1");
        mFlag[(int)eTabType.Height] = true;
    }
    #endregion



    #region Widget Init
    /// <summary>
    /// Loads the wind bounds from the data sets and the current wind from CTerrain into the
    /// sliders. It then attaches the preview texture and sets the preview to the same values,
    /// truncated to int.
    /// </summary>
    void InitWind()
    {
        m_TabUI5.mCheckInitComplete = false;
        m_TabUI5.mWarrningText.text = string.Empty;

        if (CPlayerManager.CurPlayerInstance().GetShotCount() > 1)
            m_TabUI5.mWarrningText.text = Singleton<LocalizedMgr>.Instance.GetLocalText("Freeround_Option_Change");
        

        m_TabUI5.mSlider1.minValue = Singleton<FreeRoundingMgr>.Instance.mDataSet["WindDirection"].mMin;
        m_TabUI5.mSlider1.maxValue = Singleton<FreeRoundingMgr>.Instance.mDataSet["WindDirection"].mMax;
        m_TabUI5.mSlider2.minValue = Singleton<FreeRoundingMgr>.Instance.mDataSet["WindSpeed"].mMin;
        m_TabUI5.mSlider2.maxValue = Singleton<FreeRoundingMgr>.Instance.mDataSet["WindSpeed"].mMax;
        m_TabUI5.mSlider1.value = CTerrain.Instance().m_fCurWindAngle;
        m_TabUI5.mSlider2.value = CTerrain.Instance().m_fCurWindSpeed;
        m_TabUI5.mSpeedTxt.text = m_TabUI5.mSlider2.value.ToString() + Singleton<LocalizedMgr>.Instance.GetLocalText("Freeround_Unit_Wind");
        m_TabUI5.mMinTxt.text = Singleton<FreeRoundingMgr>.Instance.mDataSet["WindSpeed"].mMin.ToString() + Singleton<LocalizedMgr>.Instance.GetLocalText("Freeround_Unit_Wind");
        m_TabUI5.mMaxTxt.text = Singleton<FreeRoundingMgr>.Instance.mDataSet["WindSpeed"].mMax.ToString() + Singleton<LocalizedMgr>.Instance.GetLocalText("Freeround_Unit_Wind");

        m_TabUI5.mRawImg.texture = Singleton<WindInfoRawImg>.Instance.GetTexture();
        Singleton<WindInfoRawImg>.Instance.SetDir((int)m_TabUI5.mSlider1.value);
        Singleton<WindInfoRawImg>.Instance.SetSpeed((int)m_TabUI5.mSlider2.value);
        m_TabUI5.mCheckInitComplete = true;
    }

    /// <summary>
    /// Turns on the toggle of the selected terrain and builds each terrain's distance range text.
    /// Fractions are floored, so a min of 85.6 and a max of 102.3 show as "85~102%".
    /// </summary>
    void InitTerrainType()
    {
        m_TabUI2.m_Toggle[Singleton<FreeRoundingMgr>.Instance.GetSelectedTerrain()].isOn = true;

        float min, max;
        string minMax;

        min = CGauge.Instance.GetDistPercent(gs.IMPACTZONE.IZ_NORMAL, gs.GAUGEFACTORTYPE.GF_FAIRWAY, true);
        max = CGauge.Instance.GetDistPercent(gs.IMPACTZONE.IZ_PERFECT, gs.GAUGEFACTORTYPE.GF_FAIRWAY, false);
        minMax = Mathf.FloorToInt(min).ToString() + "~" + Mathf.FloorToInt(max).ToString() + "%";
        m_TabUI2.mDistPer1.text = minMax;

        min = CGauge.Instance.GetDistPercent(gs.IMPACTZONE.IZ_NORMAL, gs.GAUGEFACTORTYPE.GF_SEMIROUGH, true);
        max = CGauge.Instance.GetDistPercent(gs.IMPACTZONE.IZ_PERFECT, gs.GAUGEFACTORTYPE.GF_SEMIROUGH, false);
        minMax = Mathf.FloorToInt(min).ToString() + "~" + Mathf.FloorToInt(max).ToString() + "%";
        m_TabUI2.mDistPer2.text = minMax;

        min = CGauge.Instance.GetDistPercent(gs.IMPACTZONE.IZ_NORMAL, gs.GAUGEFACTORTYPE.GF_HEAVYROUGH, true);
        max = CGauge.Instance.GetDistPercent(gs.IMPACTZONE.IZ_PERFECT, gs.GAUGEFACTORTYPE.GF_HEAVYROUGH, false);
        minMax = Mathf.FloorToInt(min).ToString() + "~" + Mathf.FloorToInt(max).ToString() + "%";
        m_TabUI2.mDistPer3.text = minMax;

        min = CGauge.Instance.GetDistPercent(gs.IMPACTZONE.IZ_NORMAL, gs.GAUGEFACTORTYPE.GF_BUNKER, true);
        max = CGauge.Instance.GetDistPercent(gs.IMPACTZONE.IZ_PERFECT, gs.GAUGEFACTORTYPE.GF_BUNKER, false);
        minMax = Mathf.FloorToInt(min).ToString() + "~" + Mathf.FloorToInt(max).ToString() + "%";
        m_TabUI2.mDistPer4.text = minMax;

        m_TabUI2.mWarrningText.text = string.Empty;
        if (CPlayerManager.CurPlayerInstance().GetShotCount() > 1)
            m_TabUI2.mWarrningText.text = Singleton<LocalizedMgr>.Instance.GetLocalText("Freeround_Option_Change");
        
    }

    /// <summary>
    /// The left/right slider is bounded by Gradient_Y and the forward/back slider by Gradient_X,
    /// and both start from CGauge's current slope. The preview is set to the terrain type under the
    /// ball before its texture and angles are applied.
    /// </summary>
    void InitAngle()
    {
        m_TabUI3.mCheckInitComplete = false;
        m_TabUI3.mWarrningText.text = string.Empty;
        
        if (CPlayerManager.CurPlayerInstance().GetShotCount() > 1)
            m_TabUI3.mWarrningText.text = Singleton<LocalizedMgr>.Instance.GetLocalText("Freeround_Option_Change");
        
        m_TabUI3.mSlider1.minValue = Singleton<FreeRoundingMgr>.Instance.mDataSet["Gradient_Y"].mMin;
        m_TabUI3.mSlider1.maxValue = Singleton<FreeRoundingMgr>.Instance.mDataSet["Gradient_Y"].mMax;
        m_TabUI3.mSlider1.value = CGauge.Instance.GetSlopeLR();
        m_TabUI3.mSlider2.minValue = Singleton<FreeRoundingMgr>.Instance.mDataSet["Gradient_X"].mMin;
        m_TabUI3.mSlider2.maxValue = Singleton<FreeRoundingMgr>.Instance.mDataSet["Gradient_X"].mMax;
        m_TabUI3.mSlider2.value = CGauge.Instance.GetSlopeFB();

        Singleton<AngleInfoRawImg>.Instance.SetTType(CTerrain.Instance().GetTerrainType(CPlayerManager.CurPlayerInstance().GetBallPos()));
        m_TabUI3.mRawImg.texture = Singleton<AngleInfoRawImg>.Instance.GetTexture();
        Singleton<AngleInfoRawImg>.Instance.SetAngFB(m_TabUI3.mSlider2.value);
        Singleton<AngleInfoRawImg>.Instance.SetAngLR(m_TabUI3.mSlider1.value);

        float fb = Singleton<AngleInfoRawImg>.Instance.GetFB();
        float lr = Singleton<AngleInfoRawImg>.Instance.GetLR();

        string textDN = (fb < 0 ? Singleton<LocalizedMgr>.Instance.GetLocalText("strkey_DN") : (fb > 0 ? Singleton<LocalizedMgr>.Instance.GetLocalText("strkey_UP") : string.Empty))
            + Mathf.Abs((int)fb).ToString() + "°";

        string textLR = (lr < 0 ? Singleton<LocalizedMgr>.Instance.GetLocalText("strkey_R") : (lr > 0 ? Singleton<LocalizedMgr>.Instance.GetLocalText("strkey_L") : string.Empty))
            + Mathf.Abs((int)lr).ToString() + "°";

        m_TabUI3.mText1.text = textLR;
        m_TabUI3.mText2.text = textDN;
        m_TabUI3.mCheckInitComplete = true;
    }

    /// <summary>
    /// The sliders start from FreeRoundingMgr's stored target angles. The labels also read those
    /// stored values rather than the preview.
    /// </summary>
    void InitTargetAngle()
    {
        m_TabUI4.mCheckInitComplete = false;
        m_TabUI4.mWarrningText.text = string.Empty;

        if (CPlayerManager.CurPlayerInstance().GetShotCount() > 1)
            m_TabUI4.mWarrningText.text = Singleton<LocalizedMgr>.Instance.GetLocalText("Freeround_Option_Change");
        
        m_TabUI4.mSlider1.minValue = Singleton<FreeRoundingMgr>.Instance.mDataSet["Gradient_Putt_X"].mMin;
        m_TabUI4.mSlider1.maxValue = Singleton<FreeRoundingMgr>.Instance.mDataSet["Gradient_Putt_X"].mMax;
        m_TabUI4.mSlider1.value = Singleton<FreeRoundingMgr>.Instance.GetTargetLR();
        m_TabUI4.mSlider2.minValue = Singleton<FreeRoundingMgr>.Instance.mDataSet["Gradient_Putt_Y"].mMin;
        m_TabUI4.mSlider2.maxValue = Singleton<FreeRoundingMgr>.Instance.mDataSet["Gradient_Putt_Y"].mMax;
        m_TabUI4.mSlider2.value = Singleton<FreeRoundingMgr>.Instance.GetTargetFB();

        Singleton<AngleInfoRawImg>.Instance.SetTType(CTerrain.Instance().GetTerrainType(CPlayerManager.CurPlayerInstance().GetBallPos()));
        m_TabUI4.mRawImg.texture = Singleton<AngleInfoRawImg>.Instance.GetTexture();
        Singleton<AngleInfoRawImg>.Instance.SetAngFB(m_TabUI4.mSlider2.value);
		Singleton<AngleInfoRawImg>.Instance.SetAngLR(m_TabUI4.mSlider1.value);

        float fb = Singleton<FreeRoundingMgr>.Instance.GetTargetFB();
        float lr = Singleton<FreeRoundingMgr>.Instance.GetTargetLR();

        string textDN = (fb < 0 ? Singleton<LocalizedMgr>.Instance.GetLocalText("strkey_DN") : (fb > 0 ? Singleton<LocalizedMgr>.Instance.GetLocalText("strkey_UP") : string.Empty))
            + Mathf.Abs((int)fb).ToString() + "°";

        // In this tab a positive lr reads strkey_R and a negative one strkey_L.
        string textLR = (lr > 0 ? Singleton<LocalizedMgr>.Instance.GetLocalText("strkey_R") : (lr < 0 ? Singleton<LocalizedMgr>.Instance.GetLocalText("strkey_L") : string.Empty))
            + Mathf.Abs((int)lr).ToString() + "°";

        m_TabUI4.mText1.text = textLR;
        m_TabUI4.mText2.text = textDN;
        m_TabUI4.mCheckInitComplete = true;
    }

    /// <summary>
    /// The label and the slider show the ball's height relative to CTerrain's hole position. For
    /// example, a ball at y 12 with the hole at y 2 gives a height of 10. ApplyHeight later writes
    /// slider times mCount as the start terrain's y.
    /// </summary>
    void InitHeight()
    {
        m_TabUI6.mCheckInitComplete = false;
        m_TabUI6.mWarrningText.text = string.Empty;

        if (CPlayerManager.CurPlayerInstance().GetShotCount() > 1)
            m_TabUI6.mWarrningText.text = Singleton<LocalizedMgr>.Instance.GetLocalText("Freeround_Option_Change");
        
        m_TabUI6.mSlider.minValue = Singleton<FreeRoundingMgr>.Instance.mDataSet["Height"].mMin / Singleton<FreeRoundingMgr>.Instance.mDataSet["Height"].mCount;
        m_TabUI6.mSlider.maxValue = Singleton<FreeRoundingMgr>.Instance.mDataSet["Height"].mMax / Singleton<FreeRoundingMgr>.Instance.mDataSet["Height"].mCount;

        GameObject startTerrain = Singleton<FreeRoundingMgr>.Instance.GetStartTerrain();
        GameObject Hole = Singleton<FreeRoundingMgr>.Instance.H1;

        Vector3 holeWorldPos = CTerrain.Instance().GetHolePos();
        Vector3 terrainWorldPos = CPlayerManager.CurPlayerInstance().GetBallPos();

        float height = terrainWorldPos.y - holeWorldPos.y;
		m_TabUI6.mText1.text = Singleton<LocalizedMgr>.Instance.GetLocalText("Freeround_Option_Height_Detail");    // current Y
        m_TabUI6.mText2.text = Singleton<CUnitManager>.Instance.GetHeightString(height, "n1");
        m_TabUI6.mSlider.value = height / Singleton<FreeRoundingMgr>.Instance.mDataSet["Height"].mCount;
        m_TabUI6.mCheckInitComplete = true;
    }

    /// <summary>
    /// Loads the saved shot-info settings before copying them into the toggles. It also clears the
    /// drawn shot data each time the tab opens.
    /// </summary>
    void InitShotInfo()
    {
        Singleton<FreeRoundingMgr>.Instance.LoadShotdataInfo();
        m_TabUI_ShotInfo.mCheckInitComplete = false;

        m_TabUI_ShotInfo.mToggleOpenShotInfo.isOn = Singleton<FreeRoundingMgr>.Instance.m_bShotAfterShotInfo;
        m_TabUI_ShotInfo.mToggleRealTime.isOn = Singleton<FreeRoundingMgr>.Instance.m_bRealTimeSideView;

        m_TabUI_ShotInfo.mCheckInitComplete = true;
        Singleton<ParabolaDrawingUtil>.Instance.ClearShotInfoData();
    }

    // 샷정보 및 수행 궤적 버튼
    public void OnValueChangeShotInfoToggle()
    {

    }

    // 실시간 샷 카메라 연출 버튼
    public void OnValueChangeRealTimeToggle()
    {

    }

    /// <summary>
    /// Copies both toggles into FreeRoundingMgr and saves them. Unlike the other Apply methods, it
    /// doesn't touch the player's position or shot count.
    /// </summary>
    public void ApplyShotInfo()
    {
        Singleton<FreeRoundingMgr>.Instance.m_bShotAfterShotInfo = m_TabUI_ShotInfo.mToggleOpenShotInfo.isOn;
        Singleton<FreeRoundingMgr>.Instance.m_bRealTimeSideView = m_TabUI_ShotInfo.mToggleRealTime.isOn;
        Singleton<FreeRoundingMgr>.Instance.SaveShoInfoData();
    }
    #endregion
}
