namespace NetMessage
{
    /// <summary>
    /// The guild's notice as the guild manager keeps it.
    /// </summary>
    public class GUILD_NOTICE
    {
    }
}
