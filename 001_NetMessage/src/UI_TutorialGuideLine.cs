using UnityEngine;

/// <summary>
/// The putting lesson's guide: while it is up, the simulated putting line is judged against the
/// green's guide line instead of the hole (see CSimBall).
/// </summary>
public class UI_TutorialGuideLine : GuiControl
{
    public static UI_TutorialGuideLine Instance = null;

    // The lesson's tip is up, and the putting line's simulation has ended since the last reset.
    public bool mShowTipMsg = false;
    public bool mEndSimulating = false;

    public UI_TutorialGuideLine(GuiControl parent)
    {
        Init(parent, TextureMgr.AdjRect(parent.ControlRt));
        Instance = this;
    }

    public void Reset()
    {
        mShowTipMsg = false;
        mEndSimulating = false;
    }

    public override void onDestroy()
    {
        base.onDestroy();
        if (Instance == this)
            Instance = null;
    }
}
