namespace NetMessage
{
    /// <summary>
    /// Character type values of CHAR_INFO_.charType; UNKNOWN (eCHAR_NUMBER.NONE_CHAR) means no character was made yet.
    /// </summary>
    public static class GENDER_TYPE
    {
        public const byte UNKNOWN = (byte)eCHAR_NUMBER.NONE_CHAR;
    }
}
