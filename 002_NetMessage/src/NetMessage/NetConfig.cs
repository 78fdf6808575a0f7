namespace NetMessage
{
    /// <summary>
    /// Fixed list lengths of the facebook reward, guild war matching and level reward messages.
    /// </summary>
    public static class NetConfig
    {
        public static class FaceBook
        {
            public const int MaxStageToLimit = 5;
        }

        public static class GuildWar
        {
            public const int MaximumMatchCount = 3;
        }

        public static class LevelReward
        {
            public const int MaximumRewardGaingCondition = 4;
        }
    }
}
