namespace NetMessage
{
    /// <summary>
    /// The player's answer to a PvP rematch offer.
    /// </summary>
    public enum ePVP_CHOICE
    {
        NO = 0,
        YES = 1,
    }
}
