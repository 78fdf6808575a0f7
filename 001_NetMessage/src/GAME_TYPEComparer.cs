using System.Collections.Generic;

/// <summary>
/// Compares room kinds by value, so a dictionary keyed by them needs no boxing.
/// </summary>
public class GAME_TYPEComparer : IEqualityComparer<gs.Tournament.GAME_TYPE>
{
	public bool Equals(gs.Tournament.GAME_TYPE x, gs.Tournament.GAME_TYPE y)
	{
		return x == y;
	}

	public int GetHashCode(gs.Tournament.GAME_TYPE obj)
	{
		return (int)obj;
	}
}
