using UnityEngine;

/// <summary>
/// Tutorial step that has the player aim a putt: the target may only be turned towards the
/// step's line point on the green.
/// </summary>
public class UI_Tutorial_PuttControlEx : UI_Tutorial
{
    public Vector3 mTargetLinePos;

    public UI_Tutorial_PuttControlEx(TutorialDataInfo data, bool bStart)
        : base(data, bStart)
    {
        mTargetLinePos = new Vector3(data.m_TargetPos.x, 0f, data.m_TargetPos.y);
        mTargetLinePos.y = CTerrain.Instance().GetTerrainHeight(mTargetLinePos);
        mUseGesture = false;
    }
}
