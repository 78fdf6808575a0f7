using System;
using Xunit;

namespace Game.Tests.NetMessage
{
    /// <summary>
    /// A fact that runs once the NetMessage classes are in Game.dll; while NotBuiltYet.props still
    /// leaves them out it is reported as skipped. The tests reach the classes by name for that
    /// reason.
    /// </summary>
    public sealed class NetMessageFactAttribute : FactAttribute
    {
        public NetMessageFactAttribute()
        {
            if (Wire.GameType("Interface.CClient") == null || Wire.GameType("NetMessage.EQUIPITEM") == null)
                Skip = "the NetMessage classes are not in the build yet (NotBuiltYet.props)";
        }
    }
}
