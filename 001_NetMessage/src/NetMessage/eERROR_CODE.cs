namespace NetMessage
{
    /// <summary>
    /// Error codes of the answers' err field that the client handles by name.
    /// </summary>
    public enum eERROR_CODE
    {
        EERROR_NONE = 0,
        EERROR_ALLREADY_FULL_INVENTORY = 20,
    }
}
