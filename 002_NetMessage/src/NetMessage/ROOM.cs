namespace NetMessage
{
    /// <summary>
    /// Room limits as the custom match messages name them.
    /// </summary>
    public static class ROOM
    {
        public const int MAX_PLAYER_IN_ROOM = SIZE_DEFINE.MAX_PLAYERS;
    }
}
