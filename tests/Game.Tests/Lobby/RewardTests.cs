// Job 39 (attendance, level-up and other rewards): a level package reward's state from the player's level
// and the server's received records; the play-time bonus rate; the start of the grade reward's cycle; the
// attendance reward of the day from the grade's table.
using Xunit;

namespace Game.Tests.Lobby
{
    [Collection("Lobby")]
    public class RewardTests
    {
        /// <summary>
        /// Package 1 covers levels 1 to 10 and links to shop ID 9001. Its two FREE items appear in
        /// the XML in reverse ListIndex order. It also has one INAPP item at level 2.
        /// </summary>
        const string Script =
            "<db><LevelPackage_Set><LevelPackage_Info Index=\"1\" S_Level=\"1\" E_Level=\"10\" LevelPackage_Title=\"T\" LevelPackage_Name=\"N\"/></LevelPackage_Set>" +
            "<LevelPackage_InApp_Set><InApp_Info PackageIndex=\"1\" ShopID=\"9001\"/></LevelPackage_InApp_Set>" +
            "<LevelPackage_Item_Set>" +
            "<Item_Info PackageIndex=\"1\" GiveType=\"FREE\" ListIndex=\"1\" Level=\"5\" RewardType=\"GP\" RewardValue=\"0\" RewardCount=\"100\"/>" +
            "<Item_Info PackageIndex=\"1\" GiveType=\"FREE\" ListIndex=\"0\" Level=\"2\" RewardType=\"GP\" RewardValue=\"0\" RewardCount=\"50\"/>" +
            "<Item_Info PackageIndex=\"1\" GiveType=\"INAPP\" ListIndex=\"0\" Level=\"2\" RewardType=\"CASH\" RewardValue=\"0\" RewardCount=\"10\"/>" +
            "</LevelPackage_Item_Set></db>";

        [Fact]
        public void RewardsAreReachedReceivedOrWaitForThePackageToBeBought()
        {
            TestData.UseScript("LevelPackageScript", Script);
            LevelPackageMgr mgr = new LevelPackageMgr();
            Singleton<RoomManager>.Instance.MyPlayer.m_MyInfo.level = 3;

            // The level 2 row comes back first even though it is second in the XML.
            var free = mgr.GetLevelPackageItemList(1, LevelPackageItem.eGiveType.FREE);
            Assert.Equal(2, free.Count);
            Assert.Equal(2, free[0].Level);
            // At level 3, the level 2 reward has been reached but not received, so it is Complete.
            // The level 5 reward is still Hold.
            Assert.Equal(eRecvRewardState.Complete, mgr.GetRecvRewardState(free[0]));
            Assert.Equal(eRecvRewardState.Hold, mgr.GetRecvRewardState(free[1]));
            // True while some reached reward has not been received.
            Assert.True(mgr.IsCompleteReward());

            LevelPackageItem paid = mgr.GetLevelPackageItemList(1, LevelPackageItem.eGiveType.INAPP)[0];
            // The paid item's level is reached, but the package has not been bought, so its state
            // is NotRecvReward.
            Assert.Equal(eRecvRewardState.NotRecvReward, mgr.GetRecvRewardState(paid));

            // The received record is keyed with GetLevelPackageKey for package 1's FREE items. A
            // recvReward of 1 is expected to mark the level 2 item as received.
            global::NetMessage.LEVEL_REWARD_INFO received = new global::NetMessage.LEVEL_REWARD_INFO();
            received.rewardType = mgr.GetLevelPackageKey(1, LevelPackageItem.eGiveType.FREE);
            received.recvReward = 1;
            mgr.SetLevelReward(received);
            Assert.Equal(eRecvRewardState.CompleteRecv, mgr.GetRecvRewardState(free[0]));
            // False once no reached reward is left unreceived.
            Assert.False(mgr.IsCompleteReward());
        }

        [Fact]
        public void ThePlayTimeRateIsAgainstTheGroupsLongestBonusAndNegativeWithNone()
        {
            PlayBonusManager bonus = new PlayBonusManager();
            // Group 1 holds bonuses of 30 and 90 minutes, and group 2 holds one of 600.
            bonus.m_ListTimeBonusInfo.Clear();
            foreach (int[] row in new[] { new[] { 1, 30 }, new[] { 1, 90 }, new[] { 2, 600 } })
            {
                TimeBonusInfo info = new TimeBonusInfo();
                info.m_nGroupIndex = row[0];
                info.m_nTimeCount = row[1];
                bonus.m_ListTimeBonusInfo.Add(info);
            }
            bonus.m_PlayBonusStatusData.m_nTimeBonusGroupIndex = 1;
            // The rate is measured against group 1's longest bonus: 45 / 90 = 0.5. At 200 minutes
            // the rate is capped at 1.
            bonus.m_nPlayTimeMin = 45;
            Assert.Equal(0.5f, bonus.CurrentTimeRate());
            bonus.m_nPlayTimeMin = 200;
            Assert.Equal(1f, bonus.CurrentTimeRate());

            // Group 3 has no rows, so GetMaxTimeCount gives int.MinValue, and 200 divided by that
            // is a small negative rate.
            bonus.m_PlayBonusStatusData.m_nTimeBonusGroupIndex = 3;
            Assert.Equal(int.MinValue, bonus.GetMaxTimeCount());
            Assert.True(bonus.CurrentTimeRate() < 0f);
        }

        [Fact]
        public void TheAttendanceRewardIsTheUngradedPlayersB0TableAndDaysPastTheLastReadTheLast()
        {
            // Placeholder {0} is ACTIVE, {1} is DAY, {2} is REWARD_TYPE and {3} is REWARD_VALUE.
            // Every row is for grade B0.
            string row = "<TABLE ACTIVE=\"{0}\" GRADE=\"B0\" DAY=\"{1}\" REWARD_TYPE=\"{2}\" REWARD_VALUE=\"{3}\" REWARD_COUNT=\"1\"/>";
            TestData.UseScript("DailyGradeBonusScript", "<DAILY>"
                + string.Format(row, "TRUE", 1, "GP", 100) + string.Format(row, "TRUE", 5, "EXP", 500) + string.Format(row, "FALSE", 2, "EXP", 200)
                + "</DAILY>");
            DailyManager daily = new DailyManager();
            NetMyPlayer me = Singleton<RoomManager>.Instance.MyPlayer;
            // A NonB grade at level 1 makes the B0 rows the ones that are read.
            me.m_MyInfo.grade = (byte)global::NetMessage.eCHAR_GRADE.NonB;
            me.m_JoinInfo.level = 1;

            // A count of 7 is past the last active day, 5, so day 5's EXP 500 row is read.
            daily.EventDailyCount = 7;
            Assert.Equal(5, daily.GetDailyDay());
            Assert.Equal(500, daily.GetDailyRewardExp());
            daily.EventDailyCount = 1;
            // Day 1's reward is GP, and GetDailyDay gives 0 for anything that is not an EXP
            // reward.
            Assert.Equal(0, daily.GetDailyDay());   // not an EXP reward
            daily.EventDailyCount = 2;
            // Day 2's row has ACTIVE="FALSE", so no reward data is returned.
            Assert.Null(daily.GetDailyRewardData());   // its row is off
        }

        [Fact]
        public void TheGradeRewardsCycleStartsAtTheLastWholeCycle()
        {
            Singleton<TimeManager>.Instance.SetStartTime();
            System.DateTime now = Singleton<TimeManager>.Instance.GetCurrentTime();
            GradeWeeklyRewardManager mgr = new GradeWeeklyRewardManager();
            // The start is 1450 s ago and a cycle is 600 s. Two whole cycles take 1200 s, so this
            // cycle began 1450 - 1200 = 250 s ago. The 2 s tolerance allows for the clock moving
            // between the two reads.
            mgr.m_GradeBonusTimeData.m_GradeBonusStartTime = now.AddSeconds(-1450);
            mgr.m_GradeBonusTimeData.m_nOneCycleSec = 600;
            System.DateTime start = mgr.GetThisCycleStartTime();
            Assert.InRange((start - now.AddSeconds(-250)).TotalSeconds, -2, 2);
        }
    }
}
