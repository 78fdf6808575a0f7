using System.Collections.Generic;

/// <summary>
/// Compares in-game effect keys by their number, so the effect dictionary looks them up without
/// boxing.
/// </summary>
public class INGAMEEFFECTComparer : IEqualityComparer<gs.INGAMEEFFECT>
{
    public bool Equals(gs.INGAMEEFFECT x, gs.INGAMEEFFECT y)
    {
        return x == y;
    }

    public int GetHashCode(gs.INGAMEEFFECT obj)
    {
        return (int)obj;
    }
}
