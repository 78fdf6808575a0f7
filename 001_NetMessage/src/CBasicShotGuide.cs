/// <summary>
/// The basic shot guide shown without an item: the straight aim line from the ball to the aimed landing point.
/// </summary>
public class CBasicShotGuide : CShotLine
{
    static CBasicShotGuide instance = null;

    public static CBasicShotGuide Instance
    {
        get
        {
            if (instance == null)
            {
                instance = FindObjectOfType(typeof(CBasicShotGuide)) as CBasicShotGuide;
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
        LayLine(Target.Instance.GetFullDistPosition(), 1, 0f);
    }
}
