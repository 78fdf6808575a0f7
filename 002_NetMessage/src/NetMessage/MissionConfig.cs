namespace NetMessage
{
    /// <summary>
    /// Fixed list length of the mission info answer: the daily mission slots the server always
    /// sends in full (dailyMissionCount of them in use).
    /// </summary>
    public static class MissionConfig
    {
        public const int MaximumDailyMissionSlot = 10;
    }
}
