using UnityEngine;

/// <summary>
/// The putting guide line of the guide item: the path the putt would roll, straight from the ball to the pin, ending at a target plane.
/// </summary>
public class CSimBallGuideItem : CShotLine
{
    public GameObject TargetPlane;

    static CSimBallGuideItem instance = null;

    public static CSimBallGuideItem Instance
    {
        get
        {
            if (instance == null)
            {
                instance = FindObjectOfType(typeof(CSimBallGuideItem)) as CSimBallGuideItem;
            }
            return instance;
        }
    }

    void Awake()
    {
        instance = this;
    }

    public override void InitHole()
    {
        if (TargetPlane == null)
            TargetPlane = new GameObject("TargetPlane");
        base.InitHole();
    }

    public void StartSimulation(bool settargetpos, bool retry)
    {
        Vector3 end = Target.Instance.GetPinPosition();
        if (LayLine(end, 20, 0f) && settargetpos && TargetPlane != null)
            TargetPlane.transform.position = end;
    }
}
