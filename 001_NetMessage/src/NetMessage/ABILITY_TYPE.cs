namespace NetMessage
{
    /// <summary>
    /// Index of each ability in a player's ability array.
    /// </summary>
    public enum ABILITY_TYPE
    {
        POWER = 0,
        IMPACT = 1,
        CONTROL = 2,
        STAMINA = 3,
        MAX = 4,
        eABILITY_P = POWER,
        eABILITY_I_P = IMPACT,
        eABILITY_C_P = CONTROL,
        eABILITY_S = STAMINA,
    }
}
