namespace gs
{
    /// <summary>
    /// Slots of the fashion index arrays the player models are built from (8 entries).
    /// </summary>
    public enum FASHION_INDEX
    {
        SEX,
        SKIN,
        HAIR,
        UPPER,
        UPPER_TOP,
        UPPER_OUT,
        LOWER,
        SHOSE,
        MAX,
    }
}
