/// <summary>
/// A player of the PvP tournament ranking; the manager keeps them by uid.
/// </summary>
public class PVPTournamentRankData
{
}
