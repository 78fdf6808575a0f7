namespace NetMessage
{
    /// <summary>
    /// What the goddess draw is paid with.
    /// </summary>
    public enum GODDESS_COST_TYPE
    {
        GODDESS_COSTTYPE_GP = 0,
        GODDESS_COSTTYPE_STAR = 1,
    }
}
