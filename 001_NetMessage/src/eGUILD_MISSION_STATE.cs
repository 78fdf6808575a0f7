/// <summary>
/// The state of a guild mission node: locked until its open groups are done, in progress, done
/// with the reward still to take, or done.
/// </summary>
public enum eGUILD_MISSION_STATE
{
    LOCK,
    PROGRESS,
    GETBONUS,
    CLEAR,
}
