namespace NetMessage
{
    /// <summary>
    /// Network sizes as the friend add request names them.
    /// </summary>
    public enum CONST_NET
    {
        NET_MAX_AGENTLOGINID_LENGTH = SIZE_DEFINE.MAX_ID_SIZE,
    }
}
