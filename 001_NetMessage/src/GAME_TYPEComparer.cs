using System.Collections.Generic;

/// <summary>
/// Compares tournament game types by value (dictionaries keyed by gs.Tournament.GAME_TYPE).
/// </summary>
public class GAME_TYPEComparer : IEqualityComparer<gs.Tournament.GAME_TYPE>
{
	public bool Equals(gs.Tournament.GAME_TYPE a, gs.Tournament.GAME_TYPE b)
	{
		return (int)a == (int)b;
	}

	public int GetHashCode(gs.Tournament.GAME_TYPE a)
	{
		return (int)a;
	}
}
