using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// Stack of the uGUI screens (UIBase) under one root canvas. Screens come from prefabs under
/// UIPrefab/; popups stay above the screens, alarms above both. A popped screen is kept hidden
/// and reused by the next Push of its prefab unless it is destroyed. The parts UIManager.2-5 hold
/// the message boxes, the sprite helpers, the screen factories and the bridge to the old GUI.
/// </summary>
public partial class UIManager : MonoBehaviour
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

        if (Input.GetKeyUp(KeyCode.Escape))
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
                go = Instantiate(prefab) as GameObject;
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
            go = Instantiate(prefab) as GameObject;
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
}
