using Xunit;

namespace Game.Tests.Start
{
    // The start tests use the engine stand-in's one player loop and data folders: they run alone.
    [CollectionDefinition("Start", DisableParallelization = true)]
    public class StartCollection
    {
    }
}
