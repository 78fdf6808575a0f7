using System.Collections.Generic;

/// <summary>Compares billing services by value (the shop in-app table's dictionary key).</summary>
public class eBILLING_SERVICE_TYPEComparer : IEqualityComparer<NetMessage.eBILLING_SERVICE_TYPE>
{
    public bool Equals(NetMessage.eBILLING_SERVICE_TYPE x, NetMessage.eBILLING_SERVICE_TYPE y)
    {
        return x == y;
    }

    public int GetHashCode(NetMessage.eBILLING_SERVICE_TYPE obj)
    {
        return (int)obj;
    }
}
