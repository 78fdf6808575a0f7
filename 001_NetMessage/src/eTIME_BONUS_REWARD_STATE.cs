/// <summary>
/// The state of a play-time or daily bonus row: not yet earned, earned and waiting to be taken,
/// taken.
/// </summary>
public enum eTIME_BONUS_REWARD_STATE
{
    NONE = 0,
    RECEIVE_ME,
    RECEIVED,
}
