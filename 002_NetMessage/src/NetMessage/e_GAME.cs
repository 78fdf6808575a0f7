namespace NetMessage
{
    /// <summary>
    /// Message codes named after their message classes (observer join, friendly match wait).
    /// </summary>
    public enum e_GAME
    {
        sGAME_REQ_ROOM_OBSERVER_JOIN                    = (int)eSERVER_GAME_REQ.GAME_REQ_ROOM_OBSERVERJOIN,
        sGAME_ANS_ROOM_OBSERVER_JOIN                    = (int)eSERVER_GAME_ANS.GAME_ANS_ROOM_OBSERVERJOIN,
        sGAME_ANS_ROOM_OBSERVER_TRESPASS                = PROTOCOL.GAME_ANS_ROOM_OBSERVER_TRESPASS,
        sGAME_ANS_FRIENDLY_MATCH_ROOM_WAITPLAYERJOIN    = PROTOCOL.GAME_ANS_FRIENDLY_MATCH_ROOM_WAITPLAYERJOIN,
    }
}
