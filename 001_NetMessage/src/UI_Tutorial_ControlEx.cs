using UnityEngine;

/// <summary>
/// Tutorial step that has the player aim: a marker stands at the step's target on the course and
/// the pin may only be moved towards it.
/// </summary>
public class UI_Tutorial_ControlEx : UI_Tutorial
{
    public GameObject mTargetobject;

    public UI_Tutorial_ControlEx(TutorialDataInfo data, bool bStart)
        : base(data, bStart)
    {
        Vector3 pos = new Vector3(data.m_TargetPos.x, 0f, data.m_TargetPos.y);
        pos.y = CTerrain.Instance().GetTerrainHeight(pos);
        mTargetobject = new GameObject("TutorialTarget");
        mTargetobject.transform.position = pos;
        mUseGesture = false;
    }

    public override void DestroyTutorial()
    {
        if (mTargetobject != null)
            Object.Destroy(mTargetobject);
        mTargetobject = null;
        base.DestroyTutorial();
    }
}
