/// <summary>
/// The server's reward byte of a mission (MISSION_INFO.recvReward).
/// </summary>
public enum MissionPrograssState
{
    PROGRESS = 0,
    NOT_GET_REWARD = 1,
    GET_REWARD = 2,
}
