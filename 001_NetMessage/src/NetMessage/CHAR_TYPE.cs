namespace NetMessage
{
    /// <summary>
    /// A character by its 1-based type number as the server sends it (CHAR_INFO.charType): A is 1.
    /// </summary>
    public enum CHAR_TYPE
    {
        eCHAR_NONE = 0,
        eCHAR_A = 1,
        eCHAR_B,
        eCHAR_C,
        eCHAR_D,
        eCHAR_E,
        eCHAR_F,
        eCHAR_G,
        eCHAR_MAX,
    }
}
