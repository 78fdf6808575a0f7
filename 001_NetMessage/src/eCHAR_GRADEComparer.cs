using System.Collections.Generic;

/// <summary>
/// Compares player grades by value for the heart limits of DrinkManager.
/// </summary>
public class eCHAR_GRADEComparer : IEqualityComparer<NetMessage.eCHAR_GRADE>
{
	public bool Equals(NetMessage.eCHAR_GRADE a, NetMessage.eCHAR_GRADE b)
	{
		return (int)a == (int)b;
	}

	public int GetHashCode(NetMessage.eCHAR_GRADE a)
	{
		return (int)a;
	}
}
