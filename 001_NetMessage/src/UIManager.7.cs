using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The bridge to the old GUI: which GUI takes the input, animations placed in old-GUI screen
/// coordinates, and old-GUI alignments turned into anchors.
/// </summary>
public partial class UIManager
{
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
}
