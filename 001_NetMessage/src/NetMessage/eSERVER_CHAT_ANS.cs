namespace NetMessage
{
    /// <summary>
    /// Answer codes of the chat server; each answers the request of the same name.
    /// </summary>
    public enum eSERVER_CHAT_ANS
    {
        CHAT_ANS_NONE = ((int)eSERVER_TYPE.CHAT + 2000),
        CHAT_ANS_CONNECT,
        CHAT_ANS_CHAT_MESSAGE,
        CHAT_ANS_CHATROOM_MOVE,
    }
}
