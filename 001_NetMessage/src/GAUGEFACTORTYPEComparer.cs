using System.Collections.Generic;

/// <summary>
/// Compares gauge states by value for the in-game item tables of ItemManager.
/// </summary>
public class GAUGEFACTORTYPEComparer : IEqualityComparer<gs.GAUGEFACTORTYPE>
{
	public bool Equals(gs.GAUGEFACTORTYPE a, gs.GAUGEFACTORTYPE b)
	{
		return (int)a == (int)b;
	}

	public int GetHashCode(gs.GAUGEFACTORTYPE a)
	{
		return (int)a;
	}
}
