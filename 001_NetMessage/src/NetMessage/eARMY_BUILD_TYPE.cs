namespace NetMessage
{
    /// <summary>
    /// Index of each stat of an item in ItemBase.m_iABT_Value; NONE is the count.
    /// </summary>
    public enum eARMY_BUILD_TYPE
    {
        ATTACK = 0,
        EVASION = 1,
        ARMER = 2,
        HP = 3,
        NONE = 4,
    }
}
