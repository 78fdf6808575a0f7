/// <summary>
/// The state of a reward cell. The first three are the server's reward byte (0 in progress,
/// 1 done and not taken, 2 taken); the rest are the screens' own. Cells keep one state object per
/// value (eMax of them).
/// </summary>
public enum eRecvRewardState
{
    Hold = 0,
    Complete = 1,
    CompleteRecv = 2,
    Start = 3,
    Off = 4,
    NotRecvReward = 5,
    eMax = 6,
}
