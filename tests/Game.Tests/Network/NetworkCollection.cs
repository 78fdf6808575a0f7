using Xunit;

namespace Game.Tests.Network
{
    // The network tests share the network singleton, the current scene and the GAME_SERVER setting
    // of the process: they run alone.
    [CollectionDefinition("Network", DisableParallelization = true)]
    public class NetworkCollection
    {
    }
}
