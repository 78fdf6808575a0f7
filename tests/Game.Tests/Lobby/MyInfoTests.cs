// Job 42 (my info): the stat board's ability kinds index the player's four abilities.
using Xunit;

namespace Game.Tests.Lobby
{
    [Collection("Lobby")]
    public class MyInfoTests
    {
        [Fact]
        public void TheStatBoardsAbilityKindsAreTheFourOfThePlayersArray()
        {
            Assert.Equal(0, (int)global::NetMessage.eABILITY_TYPE.ABILITY_TYPE_POWER);
            Assert.Equal(1, (int)global::NetMessage.eABILITY_TYPE.ABILITY_TYPE_CONTROLL);
            Assert.Equal(2, (int)global::NetMessage.eABILITY_TYPE.ABILITY_TYPE_IMPACT);
            Assert.Equal(3, (int)global::NetMessage.eABILITY_TYPE.ABILITY_TYPE_STAMINA);
            Assert.Equal(new global::NetMessage.CHAR_INFO_().ability.Length, (int)global::NetMessage.eABILITY_TYPE.MAX_ABILITY_COUNT);
        }
    }
}
