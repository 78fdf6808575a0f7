using System.Collections.Generic;

/// <summary>
/// Compares friendly match kinds by value for the friendly match tables of FriendlyMatchRemakeMgr.
/// </summary>
public class FRIENDLY_MATCH_REMAKE_TYPEComparer : IEqualityComparer<gs.FRIENDLY_MATCH_REMAKE_TYPE>
{
	public bool Equals(gs.FRIENDLY_MATCH_REMAKE_TYPE a, gs.FRIENDLY_MATCH_REMAKE_TYPE b)
	{
		return (int)a == (int)b;
	}

	public int GetHashCode(gs.FRIENDLY_MATCH_REMAKE_TYPE a)
	{
		return (int)a;
	}
}
