/// <summary>
/// The opponent guild member of a guild war fight in the room: played from its record, with
/// GuildWarMgr.m_GuildWarOpponentMemberPlayer holding who it is.
/// </summary>
public class NetGuildWarAIPlayer : NetAIPlayer
{
}
