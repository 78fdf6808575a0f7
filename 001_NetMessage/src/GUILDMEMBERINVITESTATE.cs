/// <summary>
/// Where a guild member stands with the player's guild match invite.
/// </summary>
public enum GUILDMEMBERINVITESTATE
{
    AVAILABLE,
    INVITING,
    ACCEPT,
    DENY,
}
