/// <summary>
/// Counts calls to Update and, each time the accumulated elapsed time reaches 1000, publishes that
/// count as FPS. Instance creates one shared instance lazily; constructing a second one logs an
/// error.
/// </summary>
public class FPSChecker
{
    private int mTimeCounter = 0;
    private int mFpsCounter = 0;
    private int mFPS = 0;
    private static FPSChecker instance = null;
    

    public FPSChecker()
    {
        if (FPSChecker.instance != null)
        {
            Singleton<LogManager>.Instance.LogUnityError("Error! Cannot have two instances " + this.ToString());
            return;
        }
        FPSChecker.instance = this;
    }

    public static FPSChecker Instance
    {
        get
        {
            if (FPSChecker.instance == null)
            {
                FPSChecker fpsChecker = new FPSChecker();
            }
            return FPSChecker.instance;
        }
    }

    public void Update(int timeElapsed)
    {
        this.mTimeCounter += timeElapsed;
        if (this.mTimeCounter >= 1000)
        {
            this.mFPS = this.mFpsCounter;
            this.mFpsCounter = 0;
            // Subtracting keeps the overflow: a total of 1016 leaves 16 toward the next period.
            this.mTimeCounter -= 1000;
        }
        // This call is counted after the reset, so the call that closes a period starts the next
        // one.
        this.mFpsCounter++;
    }

    public int FPS
    {
        get
        {
            return this.mFPS;
        }
    }
}
