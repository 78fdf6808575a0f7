namespace NetMessage
{
    /// <summary>
    /// Request codes the client sends to the chat server (chat server type 5000 plus 1000 on).
    /// </summary>
    public enum eSERVER_CHAT_REQ
    {
        CHAT_REQ_NONE = ((int)eSERVER_TYPE.CHAT + 1000),
        CHAT_REQ_CONNECT,
        CHAT_REQ_CHAT_MESSAGE,
        CHAT_REQ_CHATROOM_MOVE,
    }
}
