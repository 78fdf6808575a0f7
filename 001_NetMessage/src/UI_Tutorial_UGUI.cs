/*
 * Base screen for one tutorial step. Initalize takes the step's data and lays out a touch area, a
 * highlight mask, the skip and setting buttons and a text box; OnLocalizeRefesh repeats the same
 * layout. Each frame while this screen is on top, OnTutorialUpdate turns a submit release on the
 * selected object, or a mouse release inside the touch area, into OnTouch, and ignores presses on
 * the skip or setting buttons. OnTouch pops this screen, forwards the position to the first
 * interactable button under it that contains the point, and asks TutorialManager for the next
 * step. Subclasses override the update, touch and layout hooks to change how a step ends.
 */
using UnityEngine;
using UnityEngine.UI;

public class UI_Tutorial_UGUI : UIAutoLinkBase
{
    public Button	m_SkipBtn;
    protected TutorialDataInfo	m_tutorialData	= null;

    public Image	m_FocusBG;
    public RectTransform m_Mask;

    public RectTransform m_TouchRect;
    
    public RectTransform	m_TextBox;
    public UIText			m_TutorialExplanation;
    public Image			m_TutorialFace;

    public GameObject		IgnoreBG;

    public UIText			m_NPCName;

    /// <summary>
    /// Skip button offset from the top-left corner; the right-side placement mirrors x.
    /// </summary>
    public Vector2			m_SkipPos = new Vector2(23,-79);

    public Button			m_SettingBtn;

    protected Button		m_TouchBtn;

    protected GameObject	m_TouchAnimation = null;

    protected RectTransform	m_SkipBtnRect;
    protected RectTransform	m_SettingBtnRect;

    private bool			m_bIsDrag;
    private Selectable		m_TouchSelectable;
    
    public override void OnEnter()
    {
        base.OnEnter();

        // Removing listeners first keeps repeated OnEnter calls from stacking duplicate handlers.
        m_SkipBtn.onClick.RemoveAllListeners();
        m_SkipBtn.onClick.AddListener(OnTutorialSkip);

        m_SettingBtn.onClick.RemoveAllListeners();
        m_SettingBtn.onClick.AddListener(OnSetting);

        // Cached here for IsIgnoreBtn, so its hit tests need OnEnter to have run first.
        m_SkipBtnRect = m_SkipBtn.GetComponent<RectTransform>();
        m_SettingBtnRect = m_SettingBtn.GetComponent<RectTransform>();

        m_TouchBtn = m_TouchRect.gameObject.GetComponent<Button>();
    }

    public override void OnPushEndEnter()
    {
        base.OnPushEndEnter();
    }


    public override void OnPopCallback()
    {
        base.OnPopCallback();

        // 튜토리얼 끝나도 튕겨나가서 다시 세팅.
        if (UIManager.Instance.GetLastUIBase() == this)
        {
            // Navigation is applied again only when, after a pop, this screen is once more the top
            // screen.
            UIManager.Instance.SetNavigation(this, true);
            UIManager.Instance.SetNavigation(false, this);
        }
    }
    
    public override void OnUpdate()
	{
		base.OnUpdate();
        OnTutorialUpdate();
	}


	//====================================================================================
	// Virtual
	//====================================================================================
    protected virtual void OnTutorialUpdate()
    {
        // Input is handled only while this screen is on top, so a popup opened from it, such as
        // the option popup, keeps the step from advancing.
        if (UIManager.Instance.GetLastUIBase() != this)
            return;

        // Submit path: the center of the selected object's rect serves as the tap position, so a
        // keyboard or gamepad selection acts like a tap on that object.
        if (Input.GetButtonUp(UIManager.Instance.InputModule.submitButton))
        {
            if (UIManager.Instance.EventModule.currentSelectedGameObject != null)
            {
                RectTransform currentTr = UIManager.Instance.EventModule.currentSelectedGameObject.GetComponent<RectTransform>();

                if (IsIgnoreBtn(UIManager.Instance.GetRectTransformScreenCenterPos(currentTr)) == true)
                    return;

                // Drag steps are not ended by a submit press.
                if (m_tutorialData.m_EventType == TutorialStruct.TUTORIAL_EVENT_TYPE.eTUTORIAL_EVENT_TYPE_DRAG_LEFT ||
                    m_tutorialData.m_EventType == TutorialStruct.TUTORIAL_EVENT_TYPE.eTUTORIAL_EVENT_TYPE_DRAG_RIGHT)
                    return;

                OnTouch(UIManager.Instance.GetRectTransformScreenCenterPos(currentTr));
            }
        }
        else if (Input.GetMouseButtonUp(0))
        {
            if (m_bIsDrag == true)
            {
                m_bIsDrag = false;
            }

            // A release outside m_TouchRect is ignored. With no click rect configured, the rect
            // stretches over its parent, so a release anywhere over it counts.
            if (RectTransformUtility.RectangleContainsScreenPoint(m_TouchRect, Input.mousePosition , UIManager.Instance.uicamera) == false)
                return;

            if (IsIgnoreBtn(Input.mousePosition) == true)
                    return;

            OnTouch(Input.mousePosition);
        }
    }

    /// <summary>
    /// True when pos lies on the skip or setting button rect, tested with the UI camera; those
    /// presses go to the buttons' own handlers and do not advance the step.
    /// </summary>
    protected bool IsIgnoreBtn(Vector2 pos)
    {
        if (RectTransformUtility.RectangleContainsScreenPoint(m_SkipBtnRect, pos, UIManager.Instance.uicamera))
            return true;

        if (RectTransformUtility.RectangleContainsScreenPoint(m_SettingBtnRect, pos, UIManager.Instance.uicamera))
            return true;
        
        return false;
    }

    /// <summary>
    /// Order matters: popping first makes GetLastUIBase in OnAction return the screen underneath,
    /// and the next step is requested only after the click has been forwarded.
    /// </summary>
    protected virtual void OnTouch(Vector2 position)
    {
        UIManager.Instance.Pop(true);

        OnAction(position);

        Singleton<TutorialManager>.Instance.NextTutorial(m_tutorialData.m_TutorialType);
    }

    // The touch goes on to the button it covers on the screen under the step.
    protected virtual void OnAction(Vector2 position)
    {
        UIBase under = UIManager.Instance.GetLastUIBase();
        if (under == null)
            return;

        // Buttons are checked in GetComponentsInChildren order and only the first hit is invoked;
        // by default this call skips inactive children.
        foreach (Button btn in under.GetComponentsInChildren<Button>())
        {
            if (btn.interactable && RectTransformUtility.RectangleContainsScreenPoint(btn.GetComponent<RectTransform>(), position, UIManager.Instance.uicamera))
            {
                btn.onClick.Invoke();
                return;
            }
        }
    }

    /// <summary>
    /// Must run before any input arrives, since the update, touch and end paths read m_tutorialData
    /// without a null check.
    /// </summary>
    public virtual void Initalize(TutorialDataInfo data)
    {
        m_tutorialData = data;

        // 터치 영역.
        InitTouchRect();

        // 강조 배경.
        InitCymphasis();

        // skip 버튼.
        InitSkipBtn();

        // 설정 버튼.
        InitSettingBtn();

        // 텍스트 박스
        InitTextBox();

        // The blind background follows m_bBlind only when there is no usable highlight (no rect,
        // or a first rect with zero width or height); with a highlight it is hidden.
        if (m_tutorialData.m_ScriptCymphasisRect.Count == 0 || 
            (m_tutorialData.m_ScriptCymphasisRect[0].width == 0 || m_tutorialData.m_ScriptCymphasisRect[0].height == 0))
        {
            IgnoreBG.SetActive(data.m_bBlind);
        }
        else
        {
            IgnoreBG.SetActive(false);
        }
    }

    public virtual void InitTouchRect()
    {
        // Anchors the touch rect to the data's click alignment before it is positioned.
        UIManager.Instance.SetTextureAlignToRectAnchor(m_tutorialData.clickAlign , m_TouchRect);

        Rect safeRect = CUtil.Instance.GetSafeAreaRect_UGUI();

        // A zero width or height means the whole area: the rect stretches to fill its parent with
        // no offset and no extra size.
        if (m_tutorialData.m_ScriptClickRect.width == 0 ||
            m_tutorialData.m_ScriptClickRect.height == 0)
        {
            UIManager.SetAnchor(m_TouchRect, AnchorPresets.StretchAll);
            m_TouchRect.anchoredPosition = Vector2.zero;
            m_TouchRect.sizeDelta = Vector2.zero;
        }
        else
        {
            // Otherwise the script rect's position is adjusted for the safe area, and its size is
            // used as is.
            m_TouchRect.anchoredPosition = UIManager.SetSafeAreaPosition(m_tutorialData.m_ScriptClickRect, m_tutorialData.clickAlign);
            m_TouchRect.sizeDelta = new Vector2(m_tutorialData.m_ScriptClickRect.width, m_tutorialData.m_ScriptClickRect.height);
        }

        // 터치 애니메이션
        if( m_tutorialData.m_EventScriptPos.x != 0 && m_tutorialData.m_EventScriptPos.y != 0 &&  m_TouchAnimation == null)
        {
            // The click hint is created only when both coordinates of the event position are
            // nonzero and no hint exists yet; a position with x or y equal to 0 gets no hint.
            m_TouchAnimation = UIManager.Instance.CreateUIAnimation("TinyAni/click", UIManager.GetTextureAlignToRectAnchor(m_tutorialData.eventAlign), UIManager.SetSafeAreaPosition(m_tutorialData.m_EventScriptPos, m_tutorialData.eventAlign), null, this.transform, true, 0, true);
        }
    }

    public virtual void InitCymphasis()
    {
        Rect safeRect = CUtil.Instance.GetSafeAreaRect_UGUI();

        UIManager.Instance.SetTextureAlignToRectAnchor(m_tutorialData.cymphasisAlign , m_Mask);

        // Only the first highlight rect is used, scaled by the first scale entry. Example: a
        // 200x100 rect with scale (1.5, 2) gives a 300x200 mask.
        if (m_tutorialData.m_ScriptCymphasisRect.Count > 0)
        {
            if (m_tutorialData.m_ScriptCymphasisRect[0].width == 0 ||
                m_tutorialData.m_ScriptCymphasisRect[0].height == 0)
            {
                // A zero-sized first rect hides the focus background, the same as having no rect.
                m_FocusBG.gameObject.SetActive(false);
            }
            else
            {
                m_FocusBG.gameObject.SetActive(true);

                m_Mask.anchoredPosition = UIManager.SetSafeAreaPosition(m_tutorialData.m_ScriptCymphasisRect[0], m_tutorialData.cymphasisAlign);

                m_Mask.sizeDelta = new Vector2(m_tutorialData.m_ScriptCymphasisRect[0].width * m_tutorialData.m_listCymphasisScale[0].x,
                                               m_tutorialData.m_ScriptCymphasisRect[0].height * m_tutorialData.m_listCymphasisScale[0].y);
            }
        }
        else
        {
            m_FocusBG.gameObject.SetActive(false);
        }
    }

    public virtual void InitSkipBtn()
    {
        if (m_tutorialData.m_bSkipBtn)
        {
            m_SkipBtn.gameObject.SetActive(true);

            RectTransform rect = m_SkipBtn.GetComponent<RectTransform>();
            // A case-insensitive LEFT puts the button at the top-left at m_SkipPos; any other
            // value puts it at the top-right with x negated, so (23,-79) becomes (-23,-79).
            if (m_tutorialData.m_sSkipBtnRange.ToUpper().CompareTo("LEFT") == 0)
            {
                UIManager.Instance.SetTextureAlignToRectAnchor(TextureMgr.AlignOPT.LEFT_TOP, rect);
                rect.anchoredPosition = new Vector2(m_SkipPos.x, m_SkipPos.y);
            }
            else
            {
                UIManager.Instance.SetTextureAlignToRectAnchor(TextureMgr.AlignOPT.RIGHT_TOP, rect);
                rect.anchoredPosition = new Vector2(m_SkipPos.x * -1, m_SkipPos.y);
            }
        }
        else
        {
            m_SkipBtn.gameObject.SetActive(false);
        }
    }

    public virtual void InitSettingBtn()
    {
        if (m_tutorialData.m_bSettingBtn)
            m_SettingBtn.gameObject.SetActive(true);
        else
            m_SettingBtn.gameObject.SetActive(false);
    }

    public virtual void InitTextBox()
    {
        // An empty or null localized text hides the whole text box; otherwise the box is placed at
        // the data's vertical offset and shows the face sprite from Tutorial/<face name>.
        string strLocal = Singleton<TutorialManager>.Instance.GetLocalText(m_tutorialData);

        if (string.IsNullOrEmpty(strLocal) == false)
        {
            m_TextBox.gameObject.SetActive(true);
            m_TextBox.anchoredPosition = new Vector2(0, m_tutorialData.m_ScriptTextBoxPos);
            m_TutorialExplanation.text = strLocal;
            m_TutorialFace.sprite = UIManager.GetSprite(string.Format("Tutorial/{0}", m_tutorialData.m_sFaceTex));
        }
        else
        {
            m_TextBox.gameObject.SetActive(false);
        }

        // The NPC name is set even when the box is hidden.
        m_NPCName.text = Singleton<LocalizedMgr>.Instance.GetLocalText("Tutorial_NPC_NAME");
    }

    public override void OnExit()
    {
        base.OnExit();
        // The click hint is destroyed and the field reset, so the next InitTouchRect creates a
        // fresh one.
        if (m_TouchAnimation != null)
        {
            Destroy(m_TouchAnimation);
            m_TouchAnimation = null;
        }
    }

	//====================================================================================
	// Event Action
	//====================================================================================
    protected void OnTutorialSkip()
    {
        // Skip does nothing until Initalize has supplied step data.
        if (m_tutorialData == null)
            return;

        Singleton<TutorialManager>.Instance.Skip(m_tutorialData.m_TutorialType);
    }

    /// <summary>
    /// Same ending as OnTouch, but no click is forwarded to the screen below.
    /// </summary>
    protected void EndTutorial()
    {
        UIManager.Instance.Pop(true);
        Singleton<TutorialManager>.Instance.NextTutorial(m_tutorialData.m_TutorialType);
    }

    public void OnSetting()
    {
        // The pushed option popup becomes the top screen, so OnTutorialUpdate ignores input until
        // it closes.
        UIManager.Instance.Push<UI_OptionPopup>("MessageBox/OptionPopup", false, false);
    }

    /// <summary>
    /// Re-runs every layout step so text and placement follow the new language; the blind
    /// background set in Initalize is not recomputed.
    /// </summary>
    public override void OnLocalizeRefesh()
    {
        base.OnLocalizeRefesh();
        InitTouchRect();
        InitCymphasis();
        InitSkipBtn();
        InitSettingBtn();
        InitTextBox();
    }

    public override bool OnBackButton()
    {
        // Back skips the tutorial only when the step shows a skip button; true is returned either
        // way.
        if (m_tutorialData != null && m_tutorialData.m_bSkipBtn == true)
        {
            Singleton<TutorialManager>.Instance.Skip(m_tutorialData.m_TutorialType);
        }

        return true;
    }
}
