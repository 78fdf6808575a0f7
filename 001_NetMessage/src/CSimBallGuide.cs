/// <summary>
/// The shot guide line: the path the ball would fly, drawn while the guide item is in use; it arcs from the ball to the aimed landing point, as high as a tenth of the distance.
/// </summary>
public class CSimBallGuide : CShotLine
{
    static CSimBallGuide instance = null;

    public static CSimBallGuide Instance
    {
        get
        {
            if (instance == null)
            {
                instance = FindObjectOfType(typeof(CSimBallGuide)) as CSimBallGuide;
            }
            return instance;
        }
    }

    void Awake()
    {
        instance = this;
    }

    public void StartSimulation(bool settargetpos, bool retry)
    {
        LayLine(Target.Instance.GetFullDistPosition(), 20, 0.1f);
    }
}
