namespace NetMessage
{
    /// <summary>
    /// The channel a chat message belongs to; each value below 5 has its own queue in ChatManager.
    /// </summary>
    public enum eCHAT_TYPE
    {
        DEFAULT = 0,
        GLOBAL = 1,
        CHAT_TYPE_ROOM = 2,
        CHAT_SYSTEM = 3,
        LOG = 4,
        CHAT_TYPE_PUBLIC = GLOBAL,
        CT_CHANNEL = GLOBAL,
        CT_NOTICE = CHAT_SYSTEM,
        MSG_NOTICE = CHAT_SYSTEM,
    }
}
