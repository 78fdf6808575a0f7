using System.Collections.Generic;

/// <summary>
/// Compares club types by their number, so the server club type dictionary looks them up without
/// boxing.
/// </summary>
public class CLUBTYPEComparer : IEqualityComparer<gs.CLUBTYPE>
{
    public bool Equals(gs.CLUBTYPE x, gs.CLUBTYPE y)
    {
        return x == y;
    }

    public int GetHashCode(gs.CLUBTYPE obj)
    {
        return (int)obj;
    }
}
