// Quests and missions: the quest data's reward names give one kind each (the reward popup's switch
// tells them apart), and a daily mission's reward request names the daily kind (1).
using System.Collections.Generic;
using Xunit;

namespace Game.Tests.Lobby
{
    public class QuestRewardTests
    {
        [Fact]
        public void TheQuestRewardNamesAreTenDistinctKinds()
        {
            gs.eREWARD_TYPE[] kinds =
            {
                gs.eREWARD_TYPE.REWARD_TYPE_EXP, gs.eREWARD_TYPE.REWARD_TYPE_ITEM, gs.eREWARD_TYPE.REWARD_TYPE_GRADE,
                gs.eREWARD_TYPE.REWARD_TYPE_CHIP, gs.eREWARD_TYPE.REWARD_TYPE_GP, gs.eREWARD_TYPE.REWARD_TYPE_USE_HEART,
                gs.eREWARD_TYPE.REWARD_TYPE_USE_SP, gs.eREWARD_TYPE.REWARD_TYPE_SKILL, gs.eREWARD_TYPE.REWARD_TYPE_FASHION,
                gs.eREWARD_TYPE.REWARD_TYPE_PACKAGE,
            };
            Assert.Equal(kinds.Length, new HashSet<gs.eREWARD_TYPE>(kinds).Count);
            Assert.Equal(gs.eREWARD_TYPE.HEART, gs.eREWARD_TYPE.REWARD_TYPE_USE_HEART);
            Assert.Equal(gs.eREWARD_TYPE.SHOP_ITEM, gs.eREWARD_TYPE.REWARD_TYPE_FASHION);
            Assert.Equal(gs.eREWARD_TYPE.BUNDLE_DATA, gs.eREWARD_TYPE.REWARD_TYPE_PACKAGE);
        }

        [Fact]
        public void ADailyMissionsRewardRequestNamesTheDailyKind()
        {
            Assert.Equal(1, (int)gs.eMissionType.TYPE_DAILY);
            Assert.NotEqual(gs.eMissionType.TYPE_DAILY, gs.eMissionType.TYPE_REGRESSOR);
        }
    }
}
