using UnityEngine;

/// <summary>
/// One step of an old GUI tutorial, made by TutorialManager.TutorialUIFactory from its data. Init
/// puts it on the canvas (one tutorial at a time) and, for a starting step, starts it; End and
/// DestroyTutorial take it off again.
/// </summary>
public class UI_Tutorial : GuiControl
{
    protected TutorialDataInfo m_tutorialData;
    protected bool m_bStart;

    public UI_Tutorial(TutorialDataInfo data, bool bStart)
    {
        m_tutorialData = data;
        m_bStart = bStart;

        // The canvas takes the step through AddTutorial, not as an ordinary child.
        mOriginalInfo = TextureMgr.AdjRect(new Rect(0, 0, Screen.width, Screen.height));
        mRect = mOriginalInfo.rt;
        mParentControl = GuiManager.Instance.Canvas;
        mUseGesture = true;
    }

    public virtual void Init()
    {
        GuiManager.Instance.Canvas.AddTutorial(this);

        if (m_bStart)
            StartTutorial();
    }

    public virtual void StartTutorial()
    {
    }

    public virtual void End()
    {
        DestroyTutorial();
    }

    public virtual void DestroyTutorial()
    {
        GuiManager.Instance.Canvas.DelChildTutorial(this);
        ReleaseAll();
    }

    public TutorialStruct.TUTORIAL_EVENT_TYPE GetEventType()
    {
        return m_tutorialData.m_EventType;
    }

    public float GetValue(int idx)
    {
        return m_tutorialData.m_fValue[idx];
    }

    // Draws the step alone, for the tutorial background pass of GuiManager.Draw.
    public virtual void DrawRenderTarget()
    {
        DrawControl(null);
    }
}
