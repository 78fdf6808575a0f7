using System.Collections.Generic;

/// <summary>
/// Compares friendly match distances by value for the distance limits of FriendlyMatchRemake.
/// </summary>
public class eFRIENDLY_DISTANCEComparer : IEqualityComparer<NetMessage.eFRIENDLY_DISTANCE>
{
	public bool Equals(NetMessage.eFRIENDLY_DISTANCE a, NetMessage.eFRIENDLY_DISTANCE b)
	{
		return (int)a == (int)b;
	}

	public int GetHashCode(NetMessage.eFRIENDLY_DISTANCE a)
	{
		return (int)a;
	}
}
