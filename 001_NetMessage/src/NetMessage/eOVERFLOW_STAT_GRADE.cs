namespace NetMessage
{
    /// <summary>
    /// The transcend grade of an item's overflow stat.
    /// </summary>
    public enum eOVERFLOW_STAT_GRADE
    {
        OVERFLOW_STAT_GRADE_NONE = 0,
        OVERFLOW_STAT_GRADE_FIRST,
        OVERFLOW_STAT_GRADE_SECOND,
        OVERFLOW_STAT_GRADE_THIRD,
        OVERFLOW_STAT_GRADE_FOURTH,
        OVERFLOW_STAT_GRADE_FIFTH,
    }
}
