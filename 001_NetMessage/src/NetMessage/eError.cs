namespace NetMessage
{
    /// <summary>
    /// Error code of an answer; NONE_ERROR is success.
    /// </summary>
    public enum eError
    {
        NONE_ERROR = 0,
    }
}
