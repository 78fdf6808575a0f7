using UnityEngine;

/// <summary>
/// Tutorial step that has the player take a given shot: the swing's press fires the shot at the
/// step's target with its power and club instead of the gauge's.
/// </summary>
public class UI_Tutorial_ClickShot : UI_Tutorial
{
    public Vector2 mTargetPos;
    public float mPower;
    public gs.CLUBTYPE mClubtype;

    public UI_Tutorial_ClickShot(TutorialDataInfo data, bool bStart)
        : base(data, bStart)
    {
        mTargetPos = data.m_TargetPos;
        mPower = data.m_fPower;
        mClubtype = data.m_eClubtype;
        // The presses go to the shot button underneath.
        mUseGesture = false;
    }
}
