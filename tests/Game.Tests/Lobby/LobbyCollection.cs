using Xunit;

namespace Game.Tests.Lobby
{
    // The lobby tests read GAMEDATA and PlayerPrefs through the engine stand-in's one setting: they run alone.
    [CollectionDefinition("Lobby", DisableParallelization = true)]
    public class LobbyCollection
    {
    }
}
