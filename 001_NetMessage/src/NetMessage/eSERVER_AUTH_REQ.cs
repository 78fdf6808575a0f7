namespace NetMessage
{
    /// <summary>
    /// Request codes the client sends to the auth server (SERVER_AUTH plus 1000 on).
    /// </summary>
    public enum eSERVER_AUTH_REQ
    {
        AUTH_REQ_NONE = ((int)eSERVER_TYPE.SERVER_AUTH + 1000),
        AUTH_REQ_CONNECT,
        AUTH_REQ_LOGIN_AUTH_KAKAO,
        AUTH_REQ_BIND_ACCOUNT_INFO,
    }
}
