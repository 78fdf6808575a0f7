/// <summary>
/// The mulligan of the round: which item gives it, how many were taken, and whether one can be
/// taken now (not on the green, not before a shot, not after an unplayable).
/// </summary>
public class MuligunItemUseInfo
{
    public enum MULIGAN_STATE
    {
        eMULIGAN_STATE_AVAILABLE,
        eMULIGAN_STATE_NOT_AVAILABLE,
        eMULIGAN_STATE_MAX,
    }

    public int ItemID = 0;
    public int Max = 0;             // 라운드당 최대 사용 수
    public int Cnt = 0;             // 사용한 수
    public bool IsUsed = false;     // 이번 샷에 사용함
    public bool IsGreen = false;
    public bool IsNoInfo = false;
    public bool IsNoShot = false;
    public bool IsUnplayable = false;
    public MULIGAN_STATE MuligunState = MULIGAN_STATE.eMULIGAN_STATE_MAX;

    /// <summary>
    /// A new shot: nothing of the last one holds any more.
    /// </summary>
    public void MuligunStateInit()
    {
        IsUsed = false;
        IsGreen = false;
        IsNoInfo = false;
        IsNoShot = false;
        IsUnplayable = false;
        MuligunState = MULIGAN_STATE.eMULIGAN_STATE_MAX;
    }

    public void CheckAvailableMuligun()
    {
        bool available = ItemID != 0 && Cnt < Max && !IsUsed && !IsGreen && !IsNoInfo && !IsNoShot && !IsUnplayable;
        MuligunState = available ? MULIGAN_STATE.eMULIGAN_STATE_AVAILABLE : MULIGAN_STATE.eMULIGAN_STATE_NOT_AVAILABLE;
    }
}
