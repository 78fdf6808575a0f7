using Xunit;

namespace Game.Tests.Modes
{
    // The mode tests read GAMEDATA through the engine stand-in's one setting: they run alone.
    [CollectionDefinition("Modes", DisableParallelization = true)]
    public class ModesCollection
    {
    }
}
