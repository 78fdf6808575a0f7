namespace gs
{
    /// <summary>
    /// Slots of JOIN_INFO.baseBody (4 entries).
    /// </summary>
    public enum BASE_BODY
    {
        SEX,
        SKIN,
        FACE,
        HAIR,
        MAX,
    }
}
