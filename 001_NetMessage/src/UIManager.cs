using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using System.Collections;
using System.Collections.Generic;
using NetMessage;
using UnityEngine.Events;
using gs;

/// <summary>
/// Stack of the uGUI screens (UIBase) under one root canvas. Screens come from prefabs under
/// UIPrefab/; popups stay above the screens, alarms above both. A popped screen is kept hidden
/// and reused by the next Push of its prefab unless it is destroyed.
/// Runs before the engine, so a back key a screen takes sets KeyClicked before the old GUI reads it.
/// </summary>
[DefaultExecutionOrder(-100)]
public class UIManager : MonoBehaviour
{
    public enum eGUIType
    {
        IDLE,
        OLDGUI,
        UGUI,
        Switch,
    }

    public const string PREFAB_PATH = "UIPrefab/";
    public const string SPRITE_PATH = "UISprite/";

    private static UIManager m_Instance = null;

    public static UIManager Instance
    {
        get
        {
            if (m_Instance == null)
            {
                GameObject go = new GameObject("UIManager");
                m_Instance = go.AddComponent<UIManager>();
                m_Instance.MakeRoot();
            }
            return m_Instance;
        }
    }

    private eGUIType m_eCurrentGUI = eGUIType.IDLE;
    private bool m_bKeyClicked = false;
    private bool m_bEventEnable = true;

    private Canvas m_RootCanvas;
    private Camera m_UICamera;
    private EventSystem m_EventModule;
    private StandaloneInputModule m_InputModule;
    private GraphicRaycaster m_Raycaster;

    /// <summary>
    /// Screens and popups, bottom first. Popups are always after the screens.
    /// </summary>
    private List<UIBase> m_UIList = new List<UIBase>();
    private List<UIBase> m_AlarmList = new List<UIBase>();
    /// <summary>
    /// Pushed this frame; their OnPushEndEnter runs on the next Update.
    /// </summary>
    private List<UIBase> m_PushEndList = new List<UIBase>();
    private Dictionary<UIBase, string> m_PrefabPath = new Dictionary<UIBase, string>();
    /// <summary>
    /// Popped without destroying, by prefab path.
    /// </summary>
    private Dictionary<string, UIBase> m_CacheUI = new Dictionary<string, UIBase>();
    /// <summary>
    /// Screen hidden by the Push of the key, shown again when the key is popped.
    /// </summary>
    private Dictionary<UIBase, UIBase> m_HideUI = new Dictionary<UIBase, UIBase>();
    private Queue<System.Action> m_PopupQueue = new Queue<System.Action>();

    private static Dictionary<string, Sprite> m_SpriteCache = new Dictionary<string, Sprite>();

    public eGUIType CurrentGUI
    {
        get { return m_eCurrentGUI; }
        set { m_eCurrentGUI = value; }
    }

    /// <summary>
    /// Set when the back key went to a uGUI screen, so the old GUI ignores that key.
    /// </summary>
    public bool KeyClicked
    {
        get { return m_bKeyClicked; }
        set { m_bKeyClicked = value; }
    }

    public Canvas RootCanvas
    {
        get { return m_RootCanvas; }
    }

    public Camera uicamera
    {
        get { return m_UICamera; }
    }

    public EventSystem EventModule
    {
        get { return m_EventModule; }
    }

    public StandaloneInputModule InputModule
    {
        get { return m_InputModule; }
    }

    public GraphicRaycaster Raycaster
    {
        get { return m_Raycaster; }
    }

    void Awake()
    {
        if (m_Instance == null)
            m_Instance = this;

        if (m_Instance == this)
            MakeRoot();
    }

    /// <summary>
    /// Root canvas (960x640 design units), its camera and the event system.
    /// </summary>
    private void MakeRoot()
    {
        if (m_RootCanvas != null)
            return;

        DontDestroyOnLoad(gameObject);

        GameObject cameraObj = new GameObject("UGUICamera");
        cameraObj.transform.SetParent(transform, false);
        m_UICamera = cameraObj.AddComponent<Camera>();
        m_UICamera.orthographic = true;
        m_UICamera.orthographicSize = Screen.height * 0.5f;
        cameraObj.transform.position = new Vector3(Screen.width * 0.5f, Screen.height * 0.5f, -10f);

        GameObject canvasObj = new GameObject("RootCanvas");
        canvasObj.transform.SetParent(transform, false);
        canvasObj.AddComponent<RectTransform>();
        m_RootCanvas = canvasObj.AddComponent<Canvas>();
        CanvasScaler scaler = canvasObj.AddComponent<CanvasScaler>();
        scaler.referenceResolution = new Vector2(960f, 640f);
        m_Raycaster = canvasObj.AddComponent<GraphicRaycaster>();

        GameObject eventObj = new GameObject("EventSystem");
        eventObj.transform.SetParent(transform, false);
        m_EventModule = eventObj.AddComponent<EventSystem>();
        m_InputModule = eventObj.AddComponent<StandaloneInputModule>();
    }

    void Update()
    {
        if (m_PushEndList.Count > 0)
        {
            List<UIBase> pushEnd = new List<UIBase>(m_PushEndList);
            m_PushEndList.Clear();
            for (int i = 0; i < pushEnd.Count; ++i)
            {
                if (pushEnd[i] != null)
                    pushEnd[i].OnPushEndEnter();
            }
        }

        // the pad's button 0 is the back key too, as the old GUI takes it
        if (Input.GetKeyUp(KeyCode.Escape) || Input.GetKeyUp(KeyCode.JoystickButton0))
        {
            OnBackKey();
        }

        List<UIBase> list = new List<UIBase>(m_UIList);
        list.AddRange(m_AlarmList);
        for (int i = 0; i < list.Count; ++i)
        {
            if (list[i] != null && list[i].gameObject.activeInHierarchy)
                list[i].OnUpdate();
        }
    }

    /// <summary>
    /// KeyClicked speaks of this frame's back key only: the old GUI reads it in this frame's Update.
    /// </summary>
    void LateUpdate()
    {
        m_bKeyClicked = false;
    }

    /// <summary>
    /// The top screen gets the back key unless only the old GUI is in use. While events are
    /// disabled the key is swallowed.
    /// </summary>
    private void OnBackKey()
    {
        if (m_eCurrentGUI == eGUIType.OLDGUI)
            return;

        UIBase top = GetLastUIBase();
        if (top == null)
            return;
        // The lobby's top menu shows no back button: the lobby (old GUI) takes the key.
        if (top is UI_TopMenu && !((UI_TopMenu)top).m_List.Exists(b => b.mBtnType == UI_TopMenu.eTypeBtn.BACK && b.m_BtnObj.activeSelf))
            return;

        m_bKeyClicked = true;

        if (!m_bEventEnable)
            return;

        top.OnBackButton();
    }

    #region Stack
    /// <summary>
    /// Creates the screen from UIPrefab/prefabPath (or reuses the one popped from it), puts it on
    /// the stack and calls OnEnter. bHideBefore hides the screen below until this one is popped;
    /// bAlarm keeps it out of the stack, above everything, until RemoveAlarmList.
    /// </summary>
    public T Push<T>(string prefabPath, bool bHideBefore = false, bool bAlarm = false) where T : UIBase
    {
        T ui = null;
        UIBase cached;
        if (m_CacheUI.TryGetValue(prefabPath, out cached))
        {
            m_CacheUI.Remove(prefabPath);
            ui = cached as T;
            if (ui == null && cached != null)
            {
                m_PrefabPath.Remove(cached);
                Destroy(cached.gameObject);
            }
        }

        if (ui == null)
        {
            GameObject go;
            GameObject prefab = Resources.Load<GameObject>(PREFAB_PATH + prefabPath);
            if (prefab != null)
                go = Instantiate(prefab);
            else
                go = new GameObject();
            go.name = prefabPath.Substring(prefabPath.LastIndexOf('/') + 1);

            ui = go.GetComponent<T>();
            if (ui == null)
                ui = go.AddComponent<T>();
        }

        ui.transform.SetParent(RootCanvas.transform, false);
        ui.gameObject.SetActive(true);
        m_PrefabPath[ui] = prefabPath;

        if (bAlarm)
        {
            m_AlarmList.Add(ui);
        }
        else
        {
            UIBase before = GetLastUIBase();
            if (bHideBefore && before != null)
            {
                before.gameObject.SetActive(false);
                m_HideUI[ui] = before;
            }

            if (ui.IsPopup)
            {
                m_UIList.Add(ui);
            }
            else
            {
                int index = m_UIList.FindIndex(x => x.IsPopup);
                if (index < 0)
                    m_UIList.Add(ui);
                else
                    m_UIList.Insert(index, ui);
            }
        }
        SortSibling();

        m_PushEndList.Add(ui);
        ui.OnEnter();

        return ui;
    }

    public void Pop(bool bDestroy = false)
    {
        UIBase top = GetLastUIBase();
        if (top != null)
            PopUI(top, bDestroy);
    }

    public void Pop<T>(bool bDestroy = false) where T : UIBase
    {
        T ui = GetLastUIBase<T>();
        if (ui != null)
            PopUI(ui, bDestroy);
    }

    /// <summary>
    /// Calls OnExit, takes the screen off the stack, and calls OnPopCallback on the new top when
    /// the screen was the top. A queued popup is shown next.
    /// </summary>
    public void PopUI(UIBase ui, bool bDestroy)
    {
        if (ui == null || (!m_UIList.Contains(ui) && !m_AlarmList.Contains(ui)))
            return;

        bool bTop = (ui == GetLastUIBase());

        m_UIList.Remove(ui);
        m_AlarmList.Remove(ui);
        m_PushEndList.Remove(ui);

        ui.OnExit();

        UIBase before;
        if (m_HideUI.TryGetValue(ui, out before))
        {
            m_HideUI.Remove(ui);
            if (before != null && m_UIList.Contains(before))
                before.gameObject.SetActive(true);
        }

        ReleaseUI(ui, bDestroy);

        if (bTop)
        {
            UIBase top = GetLastUIBase();
            if (top != null)
                top.OnPopCallback();
        }

        Dequeue();
    }

    private void ReleaseUI(UIBase ui, bool bDestroy)
    {
        string path;
        if (!bDestroy && m_PrefabPath.TryGetValue(ui, out path) && !m_CacheUI.ContainsKey(path))
        {
            ui.gameObject.SetActive(false);
            m_CacheUI.Add(path, ui);
        }
        else
        {
            m_PrefabPath.Remove(ui);
            Destroy(ui.gameObject);
        }
    }

    /// <summary>
    /// Screens first, then popups, then alarms, as the last children of the root canvas.
    /// </summary>
    private void SortSibling()
    {
        for (int i = 0; i < m_UIList.Count; ++i)
            m_UIList[i].transform.SetAsLastSibling();
        for (int i = 0; i < m_AlarmList.Count; ++i)
            m_AlarmList[i].transform.SetAsLastSibling();
    }

    /// <summary>
    /// Pops every screen from the top. bDestroy also destroys the kept screens and the alarms and
    /// drops the queued popups.
    /// </summary>
    public void Clear(bool bDestroy)
    {
        m_PopupQueue.Clear();

        while (m_UIList.Count > 0)
        {
            UIBase ui = m_UIList[m_UIList.Count - 1];
            m_UIList.RemoveAt(m_UIList.Count - 1);
            m_PushEndList.Remove(ui);
            m_HideUI.Remove(ui);
            if (ui == null)
                continue;
            ui.OnExit();
            ReleaseUI(ui, bDestroy);
        }

        if (bDestroy)
        {
            while (m_AlarmList.Count > 0)
            {
                UIBase alarm = m_AlarmList[m_AlarmList.Count - 1];
                m_AlarmList.RemoveAt(m_AlarmList.Count - 1);
                m_PushEndList.Remove(alarm);
                if (alarm == null)
                    continue;
                alarm.OnExit();
                ReleaseUI(alarm, true);
            }

            foreach (UIBase ui in m_CacheUI.Values)
            {
                m_PrefabPath.Remove(ui);
                if (ui != null)
                    Destroy(ui.gameObject);
            }
            m_CacheUI.Clear();
        }
    }

    public void RemoveAlarmList(UIBase alarm)
    {
        PopUI(alarm, true);
    }

    /// <summary>
    /// The first (lowest) screen of type T, or an alarm of that type.
    /// </summary>
    public T GetUIBase<T>() where T : UIBase
    {
        for (int i = 0; i < m_UIList.Count; ++i)
        {
            T ui = m_UIList[i] as T;
            if (ui != null)
                return ui;
        }
        for (int i = 0; i < m_AlarmList.Count; ++i)
        {
            T ui = m_AlarmList[i] as T;
            if (ui != null)
                return ui;
        }
        return null;
    }

    public UIBase GetLastUIBase()
    {
        if (m_UIList.Count == 0)
            return null;
        return m_UIList[m_UIList.Count - 1];
    }

    /// <summary>
    /// The highest screen of type T.
    /// </summary>
    public T GetLastUIBase<T>() where T : UIBase
    {
        for (int i = m_UIList.Count - 1; i >= 0; --i)
        {
            T ui = m_UIList[i] as T;
            if (ui != null)
                return ui;
        }
        return null;
    }

    public bool IsShowUI()
    {
        return m_UIList.Count > 0;
    }

    public void OnReflesh()
    {
        List<UIBase> list = new List<UIBase>(m_UIList);
        for (int i = 0; i < list.Count; ++i)
        {
            if (list[i] != null)
                list[i].OnReflesh();
        }
    }

    public void OnSubInvoke()
    {
        UIBase top = GetLastUIBase();
        if (top != null)
            top.OnSubInvoke();
    }

    public void OnLocalizeRefesh()
    {
        List<UIBase> list = new List<UIBase>(m_UIList);
        list.AddRange(m_AlarmList);
        for (int i = 0; i < list.Count; ++i)
        {
            if (list[i] != null)
                list[i].OnLocalizeRefesh();
        }
    }

    public void UGUIPrefabShow<T>(bool bShow) where T : UIBase
    {
        T ui = GetUIBase<T>();
        if (ui != null)
            ui.gameObject.SetActive(bShow);
    }

    /// <summary>
    /// Turns the uGUI input on or off; the back key is swallowed while it is off.
    /// </summary>
    public void EventEnable(bool bEnable)
    {
        m_bEventEnable = bEnable;
        if (m_EventModule != null)
            m_EventModule.enabled = bEnable;
    }
    #endregion

    #region Popup queue
    public bool IsRemainPopupQueue()
    {
        return m_PopupQueue.Count > 0;
    }

    /// <summary>
    /// Shows the next queued popup unless a popup is showing; the rest follow as popups close.
    /// </summary>
    public void Dequeue()
    {
        if (m_PopupQueue.Count == 0)
            return;

        UIBase top = GetLastUIBase();
        if (top != null && top.IsPopup)
            return;

        System.Action show = m_PopupQueue.Dequeue();
        show();
    }

    private void AddPopupQueue(System.Action show)
    {
        m_PopupQueue.Enqueue(show);
    }
    #endregion

    #region Resources
    /// <summary>
    /// Sprite UISprite/path, loaded once.
    /// </summary>
    public static Sprite GetSprite(string path)
    {
        Sprite sprite;
        if (m_SpriteCache.TryGetValue(path, out sprite) && sprite != null)
            return sprite;

        sprite = Resources.Load<Sprite>(SPRITE_PATH + path);
        m_SpriteCache[path] = sprite;
        return sprite;
    }

    public static string GetItemIconPath()
    {
        return "Item/";
    }

    public static string GetCountryFlagName(string natinalCode)
    {
        if (string.IsNullOrEmpty(natinalCode))
            natinalCode = "A1";
        return "Flag/" + natinalCode.ToUpper();
    }

    public static Sprite GetIcon(int iconId)
    {
        return GetSprite(string.Format("Icon/icon_{0}", iconId));
    }

    public void LoadWWWTexture(string url, RawImage image)
    {
        if (string.IsNullOrEmpty(url) || image == null)
            return;

        StartCoroutine(LoadTexture(url, image));
    }

    private IEnumerator LoadTexture(string url, RawImage image)
    {
        WWW www = new WWW(url);
        yield return www;

        if (string.IsNullOrEmpty(www.error) && image != null)
            image.texture = www.texture;
    }
    #endregion

    #region UI animation
    /// <summary>
    /// Plays the animation prefab UIPrefab/path under parent (the root canvas by default), placed at
    /// pos from the anchor. finishCallback runs when it has played once; it is then destroyed unless
    /// it loops or bKeep is set. nSiblingIndex -1 puts it above its siblings.
    /// </summary>
    public GameObject CreateUIAnimation(string path, AnchorPresets anchor, Vector2 pos, System.Action finishCallback = null, Transform parent = null, bool bLoop = false, int nSiblingIndex = 0, bool bKeep = false)
    {
        GameObject go;
        GameObject prefab = Resources.Load<GameObject>(PREFAB_PATH + path);
        if (prefab != null)
            go = Instantiate(prefab);
        else
            go = new GameObject();
        go.name = path.Substring(path.LastIndexOf('/') + 1);

        go.transform.SetParent(parent != null ? parent : RootCanvas.transform, false);
        if (nSiblingIndex == -1)
            go.transform.SetAsLastSibling();
        else if (nSiblingIndex > 0)
            go.transform.SetSiblingIndex(nSiblingIndex);

        RectTransform rt = go.GetComponent<RectTransform>();
        if (rt == null)
            rt = go.AddComponent<RectTransform>();
        SetAnchor(rt, anchor);
        rt.anchoredPosition = pos;

        float length = 0f;
        Animation ani = go.GetComponent<Animation>();
        if (ani != null && ani.clip != null)
            length = ani.clip.length;

        StartCoroutine(PlayUIAnimation(go, length, finishCallback, bLoop, bKeep));
        return go;
    }

    private IEnumerator PlayUIAnimation(GameObject go, float length, System.Action finishCallback, bool bLoop, bool bKeep)
    {
        yield return new WaitForSeconds(length);

        if (go == null)
            yield break;

        if (finishCallback != null)
            finishCallback();

        if (!bLoop && !bKeep && go != null)
            Destroy(go);
    }

    public void UIAniDestroy(object ani)
    {
        GameObject go = ani as GameObject;
        if (go != null)
            Destroy(go);
    }

    private static Vector2 GetAnchorPoint(AnchorPresets anchor)
    {
        switch (anchor)
        {
            case AnchorPresets.TopLeft: return new Vector2(0f, 1f);
            case AnchorPresets.TopCenter: return new Vector2(0.5f, 1f);
            case AnchorPresets.TopRight: return new Vector2(1f, 1f);
            case AnchorPresets.MiddleLeft: return new Vector2(0f, 0.5f);
            case AnchorPresets.MiddleRight: return new Vector2(1f, 0.5f);
            case AnchorPresets.BottomLeft: return new Vector2(0f, 0f);
            case AnchorPresets.BottomCenter: return new Vector2(0.5f, 0f);
            case AnchorPresets.BottomRight: return new Vector2(1f, 0f);
            default: return new Vector2(0.5f, 0.5f);
        }
    }

    /// <summary>
    /// StretchAll spans the parent; the others pin anchors and pivot to one point.
    /// </summary>
    public static void SetAnchor(RectTransform rt, AnchorPresets anchor)
    {
        if (anchor == AnchorPresets.StretchAll)
        {
            rt.anchorMin = Vector2.zero;
            rt.anchorMax = Vector2.one;
            rt.pivot = new Vector2(0.5f, 0.5f);
            return;
        }

        Vector2 point = GetAnchorPoint(anchor);
        rt.anchorMin = point;
        rt.anchorMax = point;
        rt.pivot = point;
    }

    /// <summary>
    /// Screen point of the centre of tr.
    /// </summary>
    public Vector2 GetRectTransformScreenCenterPos(RectTransform tr)
    {
        Vector3 world = tr.TransformPoint(tr.rect.center);
        return (Vector2)uicamera.WorldToScreenPoint(world);
    }
    #endregion

    // Message boxes of the uGUI: each call shows the one UIMessageBox popup with the same arguments
    // as its UIMessageBox method. With bQueue the box waits in the popup queue until Dequeue (or the
    // closing of the popup above it) shows it.
    public const string MESSAGEBOX_PATH = "MessageBox/UIMessageBox";

    private void ShowMessageBox(bool bQueue, System.Action<UIMessageBox> setBox)
    {
        if (bQueue)
        {
            AddPopupQueue(() => setBox(Push<UIMessageBox>(MESSAGEBOX_PATH, false, false)));
            return;
        }

        setBox(Push<UIMessageBox>(MESSAGEBOX_PATH, false, false));
    }

    public void OnYes(string strMain, string strSub = null,
                      ConstEHeader.EHTYPE eTypeYes = ConstEHeader.EHTYPE.Idle,
                      UnityAction yesAction = null, string strYesBtn = null, bool bQueue = false,
                      UnityAction backKeyAction = null, ConstEHeader.EHTYPE eTypeBackKey = ConstEHeader.EHTYPE.Idle)
    {
        ShowMessageBox(bQueue, box => box.OnYes(strMain, strSub, eTypeYes, yesAction, strYesBtn, backKeyAction, eTypeBackKey));
    }

    public void OnYesNo(string strMain, string strSub = null,
                        ConstEHeader.EHTYPE eTypeYes = ConstEHeader.EHTYPE.Idle, ConstEHeader.EHTYPE eTypeNo = ConstEHeader.EHTYPE.Idle,
                        UnityAction yesAction = null, UnityAction noAction = null,
                        string strYesBtn = null, string strNoBtn = null, bool bQueue = false,
                        UnityAction backKeyAction = null, ConstEHeader.EHTYPE eTypeBackKey = ConstEHeader.EHTYPE.Idle)
    {
        ShowMessageBox(bQueue, box => box.OnYesNo(strMain, strSub, eTypeYes, eTypeNo, yesAction, noAction, strYesBtn, strNoBtn, backKeyAction, eTypeBackKey));
    }

    public void OnYesClose(string strMain, string strSub = null,
                           ConstEHeader.EHTYPE eTypeYes = ConstEHeader.EHTYPE.Idle, ConstEHeader.EHTYPE eTypeClose = ConstEHeader.EHTYPE.Idle,
                           UnityAction yesAction = null, string strYesBtn = null, UnityAction closeAction = null, bool bQueue = false,
                           UnityAction backKeyAction = null, ConstEHeader.EHTYPE eTypeBackKey = ConstEHeader.EHTYPE.Idle)
    {
        ShowMessageBox(bQueue, box => box.OnYesClose(strMain, strSub, eTypeYes, eTypeClose, yesAction, strYesBtn, closeAction, backKeyAction, eTypeBackKey));
    }

    public void OnItemYes(string strMain, eREWARD_TYPE type, int itemIdx, string itemCount, string strSub = null,
                          ConstEHeader.EHTYPE eTypeYes = ConstEHeader.EHTYPE.Idle,
                          UnityAction yesAction = null, string strYesBtn = null, bool bQueue = false,
                          UnityAction backKeyAction = null, ConstEHeader.EHTYPE eTypeBackKey = ConstEHeader.EHTYPE.Idle)
    {
        ShowMessageBox(bQueue, box => box.OnItemYes(strMain, type, itemIdx, itemCount, strSub, eTypeYes, yesAction, strYesBtn, backKeyAction, eTypeBackKey));
    }

    public void OnItemYes(string strMain, eGUILD_REWARD_TYPE type, int itemIdx, string itemCount, string strSub = null,
                          ConstEHeader.EHTYPE eTypeYes = ConstEHeader.EHTYPE.Idle,
                          UnityAction yesAction = null, string strYesBtn = null, bool bQueue = false,
                          UnityAction backKeyAction = null, ConstEHeader.EHTYPE eTypeBackKey = ConstEHeader.EHTYPE.Idle)
    {
        ShowMessageBox(bQueue, box => box.OnItemYes(strMain, type, itemIdx, itemCount, strSub, eTypeYes, yesAction, strYesBtn, backKeyAction, eTypeBackKey));
    }

    public void OnItemYes(string strMain, eQUEST_REWARD type, int itemIdx, string itemCount, string strSub = null,
                          ConstEHeader.EHTYPE eTypeYes = ConstEHeader.EHTYPE.Idle,
                          UnityAction yesAction = null, string strYesBtn = null, bool bQueue = false,
                          UnityAction backKeyAction = null, ConstEHeader.EHTYPE eTypeBackKey = ConstEHeader.EHTYPE.Idle)
    {
        ShowMessageBox(bQueue, box => box.OnItemYes(strMain, type, itemIdx, itemCount, strSub, eTypeYes, yesAction, strYesBtn, backKeyAction, eTypeBackKey));
    }

    /// <summary>
    /// OnItemYes with the item count in the colour of the reward type.
    /// </summary>
    public void OnItemColorYes(string strMain, eREWARD_TYPE type, int itemIdx, string itemCount, string strSub = null,
                               ConstEHeader.EHTYPE eTypeYes = ConstEHeader.EHTYPE.Idle,
                               UnityAction yesAction = null, string strYesBtn = null, bool bQueue = false,
                               UnityAction backKeyAction = null, ConstEHeader.EHTYPE eTypeBackKey = ConstEHeader.EHTYPE.Idle)
    {
        ShowMessageBox(bQueue, box =>
        {
            box.OnItemYes(strMain, type, itemIdx, itemCount, strSub, eTypeYes, yesAction, strYesBtn, backKeyAction, eTypeBackKey);
            box.m_ItemCount.color = GetItemTextColor(type);
        });
    }

    public void OnTitleItemYes(string strTitle, string strMain, eREWARD_TYPE type, int itemIdx, string itemCount, string strSub = null,
                               ConstEHeader.EHTYPE eTypeYes = ConstEHeader.EHTYPE.Idle,
                               UnityAction yesAction = null, string strYesBtn = null, bool bQueue = false,
                               UnityAction backKeyAction = null, ConstEHeader.EHTYPE eTypeBackKey = ConstEHeader.EHTYPE.Idle)
    {
        ShowMessageBox(bQueue, box => box.OnTitleItemYes(strTitle, strMain, type, itemIdx, itemCount, strSub, eTypeYes, yesAction, strYesBtn, backKeyAction, eTypeBackKey));
    }

    /// <summary>
    /// OnTitleItemYes with the item count in the colour of the reward type.
    /// </summary>
    public void OnTitleItemColorYes(string strTitle, string strMain, eREWARD_TYPE type, int itemIdx, string itemCount, string strSub = null,
                                    ConstEHeader.EHTYPE eTypeYes = ConstEHeader.EHTYPE.Idle,
                                    UnityAction yesAction = null, string strYesBtn = null, bool bQueue = false,
                                    UnityAction backKeyAction = null, ConstEHeader.EHTYPE eTypeBackKey = ConstEHeader.EHTYPE.Idle)
    {
        ShowMessageBox(bQueue, box =>
        {
            box.OnTitleItemYes(strTitle, strMain, type, itemIdx, itemCount, strSub, eTypeYes, yesAction, strYesBtn, backKeyAction, eTypeBackKey);
            box.m_ItemCount.color = GetItemTextColor(type);
        });
    }

    /// <summary>
    /// Colour of a reward count: money yellow, experience green, items white.
    /// </summary>
    public static Color GetItemTextColor(eREWARD_TYPE type)
    {
        switch (type)
        {
            case eREWARD_TYPE.REWARD_GP:
            case eREWARD_TYPE.REWARD_COIN:
                return new Color(1f, 0.8666667f, 0f, 1f);
            case eREWARD_TYPE.REWARD_SP:
                return new Color(0.4823529f, 0.8705882f, 1f, 1f);
            case eREWARD_TYPE.REWARD_EXP:
                return new Color(0.5019608f, 1f, 0.2509804f, 1f);
            default:
                return Color.white;
        }
    }

    // Sprites of items, rewards, money and grades. Item sprites are the item's image file under
    // Item/; the others are named after their enum value.
    public static Sprite GetItemSprite(ItemBase item)
    {
        if (item == null)
            return null;

        return GetSprite(GetItemIconPath() + item.m_strImageFile);
    }

    /// <summary>
    /// An item reward shows the item; any other reward shows the sprite of its type, or of its
    /// sub image (the small icon) with bSubImg.
    /// </summary>
    public static Sprite GetItemSprite(eREWARD_TYPE type, int value, bool bSubImg = false)
    {
        switch (type)
        {
            case eREWARD_TYPE.REWARD_ITEM:
            case eREWARD_TYPE.REWARD_FASHION:
            case eREWARD_TYPE.REWARD_PACKAGE:
                return GetItemSprite(Singleton<ItemManager>.Instance.GetItem(value));
            default:
                return GetRewardSprite(type.ToString(), bSubImg);
        }
    }

    public static Sprite GetItemSprite(eGUILD_REWARD_TYPE type, int value, bool bSubImg = false)
    {
        switch (type)
        {
            case eGUILD_REWARD_TYPE.REWARD_TYPE_FASHION:
            case eGUILD_REWARD_TYPE.REWARD_TYPE_USE:
            case eGUILD_REWARD_TYPE.REWARD_TYPE_ETC:
            case eGUILD_REWARD_TYPE.REWARD_TYPE_PACKAGE:
            case eGUILD_REWARD_TYPE.REWARD_TYPE_ITEM:
                return GetItemSprite(Singleton<ItemManager>.Instance.GetItem(value));
            default:
                return GetRewardSprite(type.ToString(), bSubImg);
        }
    }

    public static Sprite GetItemSprite(eQUEST_REWARD type, int value, bool bSubImg = false)
    {
        switch (type)
        {
            case eQUEST_REWARD.QUEST_REWARD_ITEM:
            case eQUEST_REWARD.QUEST_REWARD_PACKAGE:
                return GetItemSprite(Singleton<ItemManager>.Instance.GetItem(value));
            default:
                return GetRewardSprite(type.ToString(), bSubImg);
        }
    }

    /// <summary>
    /// Cost written by name in the chance-shop data: "ITEM" costs show the item.
    /// </summary>
    public static Sprite GetItemSprite(string costType, int value)
    {
        if (string.IsNullOrEmpty(costType))
            return null;

        if (costType.ToUpper() == "ITEM")
            return GetItemSprite(Singleton<ItemManager>.Instance.GetItem(value));

        return GetRewardSprite(costType.ToUpper(), false);
    }

    public static Sprite GetFreeItemSprite(eREWARD_TYPE type, int value)
    {
        return GetItemSprite(type, value, true);
    }

    private static Sprite GetRewardSprite(string name, bool bSubImg)
    {
        return GetSprite((bSubImg ? "Reward/Sub/" : "Reward/") + name);
    }

    public static Sprite GetMoneySprite(eMONEY_TYPE type)
    {
        return GetSprite("Money/" + type.ToString());
    }

    /// <summary>
    /// The sprite of a price's money: GP to CASH keep the server's money codes (the eMONEY_TYPE
    /// sprites), coins and mileage have their own; no money has none.
    /// </summary>
    public static Sprite GetMoneySprite(gs.eMoneyType type)
    {
        switch (type)
        {
            case gs.eMoneyType.Coin:
                return GetMoneySprite(eMONEY_TYPE.COIN);
            case gs.eMoneyType.Mileage:
                return GetSprite("Money/MILEAGE");
            case gs.eMoneyType.NONE:
                return null;
        }
        return GetMoneySprite((eMONEY_TYPE)(int)type);
    }

    public static Sprite GetSkinsMoneySprite(GAMBLE_FEE_TYPE type)
    {
        return GetSprite("Money/" + type.ToString());
    }

    public static Sprite GetSkinsMoneySprite(GAMBLE_REWARD_TYPE type)
    {
        return GetSprite("Money/" + type.ToString());
    }

    public static Sprite GetPriceSprite(PRICE_TYPE type)
    {
        return GetSprite("Money/" + type.ToString());
    }

    public static Sprite GetCustomMatchScale(CUSTOMCONPETITION_SCALE scale)
    {
        return GetSprite("CustomMatch/" + scale.ToString());
    }

    public static Sprite GetCharGradeSprite(eCHAR_GRADE grade)
    {
        return GetSprite("Grade/Char/" + grade.ToString());
    }

    public Sprite GetGradeSprite(eITEM_RANK rank)
    {
        return GetSprite("Grade/Item/" + rank.ToString());
    }

    public Sprite GetUserGradeSprite(eCHAR_GRADE grade)
    {
        return GetSprite("Grade/User/" + grade.ToString());
    }

    public Sprite GetUserGradeBgSprite(eCHAR_GRADE grade)
    {
        return GetSprite("Grade/UserBg/" + grade.ToString());
    }

    public Sprite GetNetworkGrade(int grade)
    {
        return GetSprite(string.Format("Network/network_{0}", grade));
    }

    // Factories of the common screens: top and bottom menus, chat, effects, tool tips and the item
    // description shown under another screen.
    /// <summary>
    /// The top menu stays while screens change; it is created once and its buttons set again.
    /// </summary>
    public UI_TopMenu CreateTopMenu(bool initToggle, params UI_TopMenu.eTypeBtn[] btn)
    {
        UI_TopMenu topMenu = GetUIBase<UI_TopMenu>();
        if (topMenu == null)
            topMenu = Push<UI_TopMenu>("Common/TopMenu", false, false);

        topMenu.InitalizeBtn(initToggle, btn);
        return topMenu;
    }

    public UI_BottomMenu CreateBottomMenu(bool noChat, bool noHeart)
    {
        UI_BottomMenu bottomMenu = GetUIBase<UI_BottomMenu>();
        if (bottomMenu == null)
            bottomMenu = Push<UI_BottomMenu>("Common/BottomMenu", false, false);

        bottomMenu.InitalizeBtn(noChat, noHeart);
        return bottomMenu;
    }

    /// <summary>
    /// The chat window opens at the chat button, offset by pos.
    /// </summary>
    public UI_Chat_UGUI CreateChatBox(GameObject chatBtn, Vector3 pos)
    {
        UI_Chat_UGUI chat = GetUIBase<UI_Chat_UGUI>();
        if (chat == null)
            chat = Push<UI_Chat_UGUI>("Chat/Chat", false, false);

        if (chatBtn != null)
            chat.transform.position = chatBtn.transform.position + pos;
        return chat;
    }

    /// <summary>
    /// Effect screens are prefabs under Effect/ named after the effect.
    /// </summary>
    public T CreateEffect<T>(string effectName) where T : UIBase
    {
        return Push<T>("Effect/" + effectName, false, false);
    }

    public UI_FriendlyMatchCreateGamePopup CreateFriendlyMatch_CreateRoom(bool roomSetting)
    {
        UI_FriendlyMatchCreateGamePopup popup = Push<UI_FriendlyMatchCreateGamePopup>("Custom_Match/Friend_create_popup", false, false);
        popup.Init(roomSetting);
        return popup;
    }

    public UI_DailyBonus CreateDailyBonus(UI_DailyBonus.eDailyBonusType type)
    {
        UI_DailyBonus dailyBonus = Push<UI_DailyBonus>("LoginBonus/DailyBonus", false, false);
        dailyBonus.Initalize(type);
        return dailyBonus;
    }

    public UI_BoostMain CreateBoostPopup(gs.BOOST_TAP tap)
    {
        UI_BoostMain p = Push<UI_BoostMain>("Boost/BoostMain", false, false);
        if (p != null)
            p.SetTab(tap);
        return p;
    }

    /// <summary>
    /// The bubble is a child of parent at the world position pos (local with bLocalPos).
    /// </summary>
    public UIToolTipBubble CreateToolTipBubble(Transform parent, Vector3 pos, string text, bool autoFade = true, float delay = 5.0f, float duration = 3.0f, int fontSize = 18, bool bLocalPos = false)
    {
        GameObject go = CreateChild(parent, "Common/ToolTipBubble");
        if (bLocalPos)
            go.transform.localPosition = pos;
        else
            go.transform.position = pos;

        UIToolTipBubble bubble = go.GetComponent<UIToolTipBubble>();
        if (bubble == null)
            bubble = go.AddComponent<UIToolTipBubble>();

        bubble.OnShowToolTip(text, autoFade, delay, duration, fontSize);
        return bubble;
    }

    /// <summary>
    /// The description is a child of parent; bAlpha draws its background half transparent.
    /// </summary>
    public UI_ItemDecription CreateItemDesc(GameObject parent, ItemBase item, Vector3 pos, bool bAlpha = false)
    {
        DestroyItemDesc(parent);

        GameObject go = CreateChild(parent.transform, "Common/ItemDescription");
        UI_ItemDecription desc = go.GetComponent<UI_ItemDecription>();
        if (desc == null)
            desc = go.AddComponent<UI_ItemDecription>();

        desc.Init(item, pos);

        Image bg = go.GetComponent<Image>();
        if (bg != null)
        {
            Color color = bg.color;
            color.a = bAlpha ? 0.5f : 1f;
            bg.color = color;
        }
        return desc;
    }

    public void DestroyItemDesc(GameObject parent)
    {
        UI_ItemDecription[] descs = parent.GetComponentsInChildren<UI_ItemDecription>(true);
        for (int i = 0; i < descs.Length; ++i)
            Destroy(descs[i].gameObject);
    }

    public PackageShopMemberShipExPopup CreateMemberShipDesc(GameObject parent, VIPEffectData data, Vector3 pos)
    {
        DestroyMemberShipDesc(parent);

        GameObject go = CreateChild(parent.transform, "PackageShop/PackageShopMemberShipExPopup");
        PackageShopMemberShipExPopup desc = go.GetComponent<PackageShopMemberShipExPopup>();
        if (desc == null)
            desc = go.AddComponent<PackageShopMemberShipExPopup>();

        desc.Init(data, pos);
        return desc;
    }

    public void DestroyMemberShipDesc(GameObject parent)
    {
        PackageShopMemberShipExPopup[] descs = parent.GetComponentsInChildren<PackageShopMemberShipExPopup>(true);
        for (int i = 0; i < descs.Length; ++i)
            Destroy(descs[i].gameObject);
    }

    /// <summary>
    /// Instance of UIPrefab/prefabPath under parent, kept off the screen stack.
    /// </summary>
    private GameObject CreateChild(Transform parent, string prefabPath)
    {
        GameObject go;
        GameObject prefab = Resources.Load<GameObject>(PREFAB_PATH + prefabPath);
        if (prefab != null)
            go = Instantiate(prefab);
        else
            go = new GameObject();
        go.name = prefabPath.Substring(prefabPath.LastIndexOf('/') + 1);
        go.transform.SetParent(parent != null ? parent : RootCanvas.transform, false);
        return go;
    }

    // Result popups of enchanting, composing and overflow.
    public UIEnchantResultMessageBox CreateEnchantResultPopup()
    {
        UIEnchantResultMessageBox popup = Push<UIEnchantResultMessageBox>("MessageBox/UIEnchantResultMessageBox", false, false);
        popup.InitPopup();
        return popup;
    }

    public UIComposeSuccessResultMessageBox CreateComposeSuccessPopup()
    {
        UIComposeSuccessResultMessageBox popup = Push<UIComposeSuccessResultMessageBox>("MessageBox/UIComposeSuccessResultMessageBox", false, false);
        popup.InitPopup();
        return popup;
    }

    public UIComposeFailResultMessageBox CreateComposeFailPopup()
    {
        UIComposeFailResultMessageBox popup = Push<UIComposeFailResultMessageBox>("MessageBox/UIComposeFailResultMessageBox", false, false);
        popup.InitPopup();
        return popup;
    }

    public UIOverflowSuccessResultMessageBox CreateOverflowSuccessPopup()
    {
        UIOverflowSuccessResultMessageBox popup = Push<UIOverflowSuccessResultMessageBox>("MessageBox/UIOverflowSuccessResultMessageBox", false, false);
        popup.InitPopup();
        return popup;
    }

    public UIOverflowFailResultMessageBox CreateOverflowFailPopup()
    {
        UIOverflowFailResultMessageBox popup = Push<UIOverflowFailResultMessageBox>("MessageBox/UIOverflowFailResultMessageBox", false, false);
        popup.InitPopup();
        return popup;
    }

    public UIOverflowCompleteMessageBox CreateOverflowCompletePopup()
    {
        UIOverflowCompleteMessageBox popup = Push<UIOverflowCompleteMessageBox>("MessageBox/UIOverflowCompleteMessageBox", false, false);
        popup.InitPopup();
        return popup;
    }

    // Factories of the shop popups: purchase result, package contents, inventory extension,
    // membership and licence.
    /// <summary>
    /// Result of a purchase. prevMoney and goods are the money before the purchase and the goods
    /// bought, when the caller has them.
    /// </summary>
    public UI_FashionCompleteMsgBox_UGUI CreateBuyComplete(ItemBase item, gs.ITEM_TYPE itemType, int prevMoney = -1, GoodsBase goods = null, bool bQueue = false)
    {
        if (bQueue)
        {
            AddPopupQueue(() => CreateBuyComplete(item, itemType, prevMoney, goods, false));
            return null;
        }

        UI_FashionCompleteMsgBox_UGUI popup = Push<UI_FashionCompleteMsgBox_UGUI>("MessageBox/UIBuyComplete", false, false);
        popup.Initalize(item, itemType);
        return popup;
    }

    public UIPackageBox CreatePackageUI(GoodsBase goods, bool IsShowOnly = true)
    {
        UIPackageBox popup = Push<UIPackageBox>("MessageBox/UIPackageBox", false, false);
        popup.Initalize(goods, IsShowOnly);
        return popup;
    }

    public UIPackageBox CreateItemListUI(List<ChanceDropList> dropList, bool IsShowOnly = true)
    {
        UIPackageBox popup = Push<UIPackageBox>("MessageBox/UIPackageBox", false, false);
        popup.Initalize(dropList, IsShowOnly);
        return popup;
    }

    public UIInvenExtension CreateInvenExtensionType(gs.ITEM_TYPE type)
    {
        UIInvenExtension popup = Push<UIInvenExtension>("MessageBox/UIInvenExtension", false, false);
        popup.Initalize(type);
        return popup;
    }

    public UI_MembershipBuy CreateMemberShipBuy(int itemId, bool sale = false)
    {
        UI_MembershipBuy popup = Push<UI_MembershipBuy>("MessageBox/UIMembershipBuy", false, false);
        popup.Initalize(itemId, sale);
        return popup;
    }

    public UIInAppBuyMessageBox CreateInAppBuyMessageBox(InAppData data, string title)
    {
        UIInAppBuyMessageBox popup = Push<UIInAppBuyMessageBox>("MessageBox/UIInAppBuyMessageBox", false, false);
        popup.Initalize(data, title);
        return popup;
    }

    /// <summary>
    /// Licence of the grade for the player nickName; with bQueue it waits in the popup queue.
    /// </summary>
    public void CreateLicensePopup(int grade, string nickName, bool bQueue = false)
    {
        if (bQueue)
        {
            AddPopupQueue(() => CreateLicensePopup(grade, nickName, false));
            return;
        }

        UILicense license = Push<UILicense>("License/License", false, false);
        license.Initalize(grade, nickName);
    }

    /// <summary>
    /// The in-app shop on the canvas, on the category given; need is the amount the buyer lacks
    /// (0 when none was asked for).
    /// </summary>
    public void CreateInApp(InAppData.eCategory category, int need)
    {
        SetSwitchGUIEnable(eGUIType.OLDGUI, true);
        Singleton<InAppManager>.Instance.BGControl = new UI_InAppPageBG(GuiManager.Instance.Canvas, category, need);
    }

    /// <summary>The list of the items a combine may give (the old GUI's view) over the workshop.</summary>
    public void CreateCombineResultPopup()
    {
        SetSwitchGUIEnable(eGUIType.OLDGUI, true);
        new UI_CombineResultItemView(GuiManager.Instance.Canvas, TextureMgr.AlignOPT.CENTER_MID, 0f, 0f);
    }

    /// <summary>The grow limit notice (how many grows are left today and when they reset) over the screens.</summary>
    public void CreateEnchantLimitPopup()
    {
        SetSwitchGUIEnable(eGUIType.OLDGUI, true);
        new UI_EnchantLimitPopup(GuiManager.Instance.Canvas);
    }

    // The bridge to the old GUI: which GUI takes the input, animations placed in old-GUI screen
    // coordinates, and old-GUI alignments turned into anchors.
    /// <summary>
    /// Gives the input to the GUI of type. With bEnable the other GUI stops taking input; without
    /// it both take input (Switch), as when a uGUI popup opens over the old GUI in a round.
    /// </summary>
    public void SetSwitchGUIEnable(eGUIType type, bool bEnable)
    {
        if (!bEnable)
        {
            m_eCurrentGUI = eGUIType.Switch;
            GestureMgr.Instance.Enable = true;
            EventEnable(true);
            return;
        }

        m_eCurrentGUI = type;
        GestureMgr.Instance.Enable = (type != eGUIType.UGUI);
        EventEnable(type != eGUIType.OLDGUI);
    }

    /// <summary>
    /// CreateUIAnimation for an old-GUI control: screenPos is in screen pixels from the top left,
    /// as the old GUI places its controls.
    /// </summary>
    public object CreateUIAni(GuiControl parent, string path, AnchorPresets anchor, Vector2 screenPos, System.Action finishCallback = null, Transform parentTr = null, bool bLoop = false, int nSiblingIndex = 0, bool bKeep = false)
    {
        Vector2 size = RootCanvas.GetComponent<CanvasScaler>().referenceResolution;
        float scale = size.x / Screen.width;
        Vector2 canvasPos = new Vector2(screenPos.x * scale, (Screen.height - screenPos.y) * scale);
        Vector2 anchorPos = Vector2.Scale(GetAnchorPoint(anchor), size);

        return CreateUIAnimation(path, anchor, canvasPos - anchorPos, finishCallback, parentTr, bLoop, nSiblingIndex, bKeep);
    }

    public static AnchorPresets GetTextureAlignToRectAnchor(TextureMgr.AlignOPT align)
    {
        switch (align)
        {
            case TextureMgr.AlignOPT.LEFT_TOP: return AnchorPresets.TopLeft;
            case TextureMgr.AlignOPT.CENTER_TOP: return AnchorPresets.TopCenter;
            case TextureMgr.AlignOPT.RIGHT_TOP: return AnchorPresets.TopRight;
            case TextureMgr.AlignOPT.LEFT_MID: return AnchorPresets.MiddleLeft;
            case TextureMgr.AlignOPT.RIGHT_MID: return AnchorPresets.MiddleRight;
            case TextureMgr.AlignOPT.LEFT_BOT: return AnchorPresets.BottomLeft;
            case TextureMgr.AlignOPT.CENTER_BOT: return AnchorPresets.BottomCenter;
            case TextureMgr.AlignOPT.RIGHT_BOT: return AnchorPresets.BottomRight;
            default: return AnchorPresets.MiddleCenter;
        }
    }

    public void SetTextureAlignToRectAnchor(TextureMgr.AlignOPT align, RectTransform rt)
    {
        SetAnchor(rt, GetTextureAlignToRectAnchor(align));
    }

    /// <summary>
    /// Old-GUI margins (x to the right, y downwards from the aligned edge) as an anchored
    /// position; left and right margins move in by the safe area.
    /// </summary>
    public static Vector2 SetSafeAreaPosition(Vector2 pos, TextureMgr.AlignOPT align)
    {
        Rect safeArea = CUtil.Instance.GetSafeAreaRect_UGUI();
        Vector2 result = new Vector2(pos.x, -pos.y);

        switch (align)
        {
            case TextureMgr.AlignOPT.LEFT_TOP:
            case TextureMgr.AlignOPT.LEFT_MID:
            case TextureMgr.AlignOPT.LEFT_BOT:
                result.x += safeArea.x;
                break;
            case TextureMgr.AlignOPT.RIGHT_TOP:
            case TextureMgr.AlignOPT.RIGHT_MID:
            case TextureMgr.AlignOPT.RIGHT_BOT:
                result.x -= safeArea.x;
                break;
        }
        return result;
    }

    public static Vector2 SetSafeAreaPosition(Rect rect, TextureMgr.AlignOPT align)
    {
        return SetSafeAreaPosition(rect.position, align);
    }

    /// <summary>
    /// Turns the pad and key navigation between the buttons of ui on or off.
    /// </summary>
    public void SetNavigation(UIBase ui, bool bEnable)
    {
        if (ui == null)
            return;

        Selectable[] selectables = ui.GetComponentsInChildren<Selectable>(true);
        for (int i = 0; i < selectables.Length; ++i)
        {
            Navigation navigation = selectables[i].navigation;
            navigation.mode = bEnable ? Navigation.Mode.Automatic : Navigation.Mode.None;
            selectables[i].navigation = navigation;
        }
    }

    /// <summary>
    /// SetNavigation for every screen on the stack but except.
    /// </summary>
    public void SetNavigation(bool bEnable, UIBase except)
    {
        for (int i = 0; i < m_UIList.Count; ++i)
        {
            if (m_UIList[i] != except)
                SetNavigation(m_UIList[i], bEnable);
        }
    }

    // Sprites and texts of bonus (plus) items, versus grades, enchant ranks, prices and the current
    // language.
    /// <summary>
    /// Localized sprite to the path it was made from, so a screen can be localized again.
    /// </summary>
    private static Dictionary<Sprite, string> m_LocalizeSpritePath = new Dictionary<Sprite, string>();

    /// <summary>
    /// An item or package bonus shows the item of value; any other bonus shows the sprite of its
    /// type, or its small icon with bSubImg.
    /// </summary>
    public static Sprite GetPlusItemIconSprite(ePLUS_TYPE type, int value = 0, bool bSubImg = false)
    {
        switch (type)
        {
            case ePLUS_TYPE.PLUS_NONE:
                return null;
            case ePLUS_TYPE.PLUS_ITEM:
            case ePLUS_TYPE.PLUS_PACKAGE:
            case ePLUS_TYPE.PLUS_GOODS:
                if (value == 0)
                    return null;
                return GetItemSprite(Singleton<ItemManager>.Instance.GetItem(value));
            default:
                return GetSprite((bSubImg ? "Plus/Sub/" : "Plus/") + type.ToString());
        }
    }

    public static Sprite GetPlusItemsSprite(PlusItem plusItem)
    {
        if (plusItem == null)
            return null;

        return GetPlusItemIconSprite(plusItem._plusType, plusItem._nPlusValue);
    }

    public Sprite GetPVPGradeSprite(VersusGrade grade)
    {
        if (grade == null)
            return null;

        return GetSprite("Grade/Versus/" + grade.m_strImgGradeEmblem);
    }

    /// <summary>
    /// Rank of the option in slot slotNum of the item; null for a slot the item has not, or an
    /// option the data has not.
    /// </summary>
    public Sprite GetEnchantRank(InvenEquipmentItem item, int slotNum)
    {
        if (item == null || item.m_EquipInven.option.Length <= slotNum)
            return null;

        ComposeOptionList option = Singleton<EnchantManager>.Instance.GetComposeOption(item.m_ItemType, item.m_EquipInven.option[slotNum].currentIndex);
        if (option == null)
            return null;

        return GetEnchantRank(option, false, false);
    }

    /// <summary>
    /// Without an option the slot shows locked or empty.
    /// </summary>
    public Sprite GetEnchantRank(ComposeOptionList option, bool isLock, bool isEmpty)
    {
        if (option == null)
        {
            if (isLock)
                return GetSprite("Enchant/rank_lock");
            if (isEmpty)
                return GetSprite("Enchant/rank_empty");
            return null;
        }

        return GetSprite(string.Format("Enchant/rank_{0}", option.mOptionGrade));
    }

    /// <summary>
    /// The money sprite of the price type and the price with thousands separators.
    /// </summary>
    public static void SetMoneyPriceText(gs.PRICE_TYPE type, int price, Image moneyIcon, Text priceText)
    {
        if (moneyIcon != null)
            moneyIcon.sprite = GetPriceSprite(type);
        if (priceText != null)
            priceText.text = string.Format("{0:n0}", price);
    }

    public static void SetMoneyPriceText(gs.eMoneyType type, int price, Image moneyIcon, Text priceText)
    {
        if (moneyIcon != null)
            moneyIcon.sprite = GetMoneySprite(type);
        if (priceText != null)
            priceText.text = string.Format("{0:n0}", price);
    }

    /// <summary>
    /// The text of key in the language lang, which may differ from the current language (a
    /// guide written for another country).
    /// </summary>
    public void SetSelectLangaugeLocalText(Text text, eLANGUAGE_CODE lang, string key)
    {
        if (text == null)
            return;

        text.text = Singleton<LocalizedMgr>.Instance.GetLocalTextSelectLang(lang, key);
    }

    /// <summary>
    /// The sprite of path in the current language: path with the language's suffix, as the CDN
    /// images are named.
    /// </summary>
    public static Sprite GetLocalizeSprite(string path)
    {
        Sprite sprite = GetSprite(path + GetLocalizeSuffix());
        if (sprite != null && !m_LocalizeSpritePath.ContainsKey(sprite))
            m_LocalizeSpritePath.Add(sprite, path);
        return sprite;
    }

    /// <summary>
    /// Every Image under go that shows a sprite loaded by path gets that sprite in the current
    /// language.
    /// </summary>
    public void InitLocalizeSprite(GameObject go)
    {
        if (go == null)
            return;

        Image[] images = go.GetComponentsInChildren<Image>(true);
        for (int i = 0; i < images.Length; ++i)
        {
            Sprite sprite = images[i].sprite;
            if (sprite == null)
                continue;

            string path;
            if (!m_LocalizeSpritePath.TryGetValue(sprite, out path))
                path = GetSpritePath(sprite);
            if (path != null)
                images[i].sprite = GetLocalizeSprite(path);
        }
    }

    private static string GetSpritePath(Sprite sprite)
    {
        foreach (KeyValuePair<string, Sprite> kv in m_SpriteCache)
        {
            if (kv.Value == sprite)
                return kv.Key;
        }
        return null;
    }

    private static string GetLocalizeSuffix()
    {
        switch (Singleton<LocalizedMgr>.Instance.LocalIndex)
        {
            case 0: return "_KOR";
            case 1: return "_JPN";
            case 2: return "_ZHCN";
            case 3: return "_ZHTW";
            case 4: return "_ENG";
            case 5: return "_FRN";
            case 6: return "_GER";
            default: return string.Empty;
        }
    }

    // The checks before a purchase and the buy popups. With bShowMsg a failed check tells the
    // player: a lack of money opens the shop for the missing amount, too many hearts shows a message.
    /// <summary>
    /// Checks, in order, that the goods are on sale, that count of them can be paid for, and
    /// that they do not take the hearts over the limit.
    /// </summary>
    public eErrorType ErrorCheck(GoodsBase goods, bool bShowMsg, int count = 1)
    {
        if (goods == null || !goods.m_bSell)
            return eErrorType.eErrorType_NotSell;

        int price = Singleton<GoodsManager>.Instance.GetPrice(goods) * count;
        if (!CUtil.Instance.CheckPriceCondition(price, goods.m_ePriceType))
        {
            if (bShowMsg)
            {
                if (goods.m_ePriceType == gs.PRICE_TYPE.PRICE_TYPE_CASH)
                    Singleton<InAppManager>.Instance.InAppOpen(InAppData.eCategory.CATEGORY_SP, price - GetStar(), true);
                else
                    Singleton<InAppManager>.Instance.InAppOpen(InAppData.eCategory.CATEGORY_GP, price - GetGP(), true);
            }
            return eErrorType.eErrorType_Money;
        }

        if (!CUtil.Instance.CheckHeartCountCondition(goods))
        {
            if (bShowMsg)
                OnYes(Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_590"));
            return eErrorType.eErrorType_OverHeart;
        }

        return eErrorType.eErrorType_NONE;
    }

    /// <summary>
    /// An in-app product bought with game money (stars, GP, hearts): the price must be payable.
    /// A real-money product has no game-money price to check here.
    /// </summary>
    public eErrorType ErrorCheck(InAppData data, bool bShowMsg)
    {
        if (data == null)
            return eErrorType.eErrorType_NotSell;

        switch (data._moneyType)
        {
            case gs.eMoneyType.SP:
                return ErrorCheck(NetMessage.eMONEY_TYPE.MONEY_STAR, (int)data._fPrice, bShowMsg);
            case gs.eMoneyType.GP:
                return ErrorCheck(NetMessage.eMONEY_TYPE.MONEY_GOLD, (int)data._fPrice, bShowMsg);
            case gs.eMoneyType.HEART:
                return ErrorCheck(NetMessage.eMONEY_TYPE.MONEY_DRINK, (int)data._fPrice, bShowMsg);
        }
        return eErrorType.eErrorType_NONE;
    }

    /// <summary>
    /// Checks that price can be paid in the money type.
    /// </summary>
    public eErrorType ErrorCheck(NetMessage.eMONEY_TYPE type, int price, bool bShowMsg = true)
    {
        if (CUtil.Instance.CheckPriceCondition(price, type))
            return eErrorType.eErrorType_NONE;

        if (bShowMsg)
        {
            switch (type)
            {
                case NetMessage.eMONEY_TYPE.MONEY_STAR:
                    Singleton<InAppManager>.Instance.InAppOpen(InAppData.eCategory.CATEGORY_SP, price - GetStar(), true);
                    break;
                case NetMessage.eMONEY_TYPE.MONEY_GOLD:
                    Singleton<InAppManager>.Instance.InAppOpen(InAppData.eCategory.CATEGORY_GP, price - GetGP(), true);
                    break;
                case NetMessage.eMONEY_TYPE.MONEY_DRINK:
                    Singleton<InAppManager>.Instance.InAppOpen(InAppData.eCategory.CATEGORY_DRINK, price - Singleton<RoomManager>.Instance.MyPlayer.m_MyInfo.drink, true);
                    break;
            }
        }
        return eErrorType.eErrorType_Money;
    }

    /// <summary>
    /// Free and paid stars.
    /// </summary>
    private static int GetStar()
    {
        return Singleton<RoomManager>.Instance.MyPlayer.m_MyInfo.star + Singleton<RoomManager>.Instance.MyPlayer.m_MyInfo.paidStar;
    }

    /// <summary>
    /// Free and paid GP.
    /// </summary>
    private static int GetGP()
    {
        return Singleton<RoomManager>.Instance.MyPlayer.m_MyInfo.gpMoney + Singleton<RoomManager>.Instance.MyPlayer.m_MyInfo.paidGpMoney;
    }

    /// <summary>
    /// The buy popup T for the goods; IsSale shows them at the sale price.
    /// </summary>
    public T CreateBuyItem<T>(GoodsBase goods, bool IsSale = false) where T : UIBuyItem
    {
        T popup = Push<T>(UIBuyItem.PREFAB_PATH, false, false);
        popup.SetUIGoods(goods, IsSale);
        return popup;
    }

    public UIHelpPage CreateHelpPage(HelpStruct.HELP_BTN_INDEX index)
    {
        UIHelpPage helpPage = Push<UIHelpPage>("Help/HelpPage", false, false);
        helpPage.Initalize(index);
        return helpPage;
    }

    // The popup before a game mode is entered.
    /// <summary>
    /// Warns of the account's network state; its OK goes on into the given mode.
    /// </summary>
    public UINetworkMessageBox CreateNetworkMessageBox(GameModeInfo gamemode)
    {
        UINetworkMessageBox popup = Push<UINetworkMessageBox>("MessageBox/UINetworkMessageBox", false, false);
        popup.Initalize(gamemode);
        return popup;
    }

    // Factories of the mode screens' popups.
    /// <summary>
    /// Licence of a world rank title just earned: the licence screen with the player's grade and
    /// name (the title is the world rank manager's current title).
    /// </summary>
    public void CreateWCLicense()
    {
        UILicense license = Push<UILicense>("License/License", false, false);
        if (license != null)
            license.Initalize((int)Singleton<RoomManager>.Instance.MyPlayer.GetGrade(), Singleton<RoomManager>.Instance.MyPlayer.LoginID);
    }
}
