using Xunit;

namespace Game.Tests.Items
{
    // The item tests read GAMEDATA through the engine stand-in's one data folder list: they run alone.
    [CollectionDefinition("Items", DisableParallelization = true)]
    public class ItemsCollection
    {
    }
}
