namespace NetMessage
{
    /// <summary>
    /// Notice codes the chat server sends unasked.
    /// </summary>
    public enum eSERVER_CHAT_NOT
    {
        CHAT_NOT_NONE = ((int)eSERVER_TYPE.CHAT + 3000),
        CHAT_NOT_NORMAL_MESSAGE,
    }
}
