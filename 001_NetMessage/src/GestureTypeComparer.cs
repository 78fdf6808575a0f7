using System.Collections.Generic;

/// <summary>
/// Compares gesture types by value, so the gesture state table needs no boxing for its keys.
/// </summary>
public class GestureTypeComparer : IEqualityComparer<GestureBase.GestureType>
{
    public bool Equals(GestureBase.GestureType x, GestureBase.GestureType y)
    {
        return x == y;
    }

    public int GetHashCode(GestureBase.GestureType obj)
    {
        return (int)obj;
    }
}
