namespace NetMessage
{
    /// <summary>
    /// Error code an answer starts with before it is parsed: none.
    /// </summary>
    public static class StrErrorMsg
    {
        public const ushort ERR_NONE = 0;
    }
}
