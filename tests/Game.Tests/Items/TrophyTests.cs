// Job 30 (trophy shop and trophy room): the payout waiting time by trophy count and the trophy
// shop's upgrades and in-app trophies read from the shipped GAMEDATA/TrophyScript; the payouts
// that accumulate and what collecting all of one money gives.
using Xunit;

namespace Game.Tests.Items
{
    /// <summary>
    /// Tests in the same xUnit collection never run in parallel, which matters here because they
    /// swap the loaded game data and share the TrophyMgr and TimeManager singletons.
    /// </summary>
    [Collection("Items")]
    public class TrophyTests
    {
        /// <summary>
        /// Builds a repeat trophy record where only Waiting_Time varies, so each test reads the
        /// same id 7 with its own comma-separated list of waits.
        /// </summary>
        static TrophyXmlData Trophy(string waiting)
        {
            return new TrophyXmlData(TestData.Element(
                "<Trophy_Reward_Info nTrophyID=\"7\" Name_Key=\"T\" Type=\"Repeat\" Waiting_Time=\"" + waiting + "\" Getable=\"TRUE\"/>"));
        }

        [Fact]
        public void WaitingTimeFollowsTheTrophyCountAndKeepsTheLastStep()
        {
            // With "120,90,60", count 0 gives 0 (nothing owned); count n gives the nth entry; any
            // count past the list keeps the last step, so count 9 gives 60.
            TrophyXmlData t = Trophy("120,90,60");
            Assert.Equal(0, t.GetWaitingTime(0));
            Assert.Equal(120, t.GetWaitingTime(1));
            Assert.Equal(90, t.GetWaitingTime(2));
            Assert.Equal(60, t.GetWaitingTime(3));
            Assert.Equal(60, t.GetWaitingTime(9));
        }

        [Fact]
        public void TrophyShopSellsTheUpgradeOfTheOwnedCountAndTheInAppTrophies()
        {
            // Points the loaders at the shipped game data, so the shop reads the real TrophyScript
            // rows rather than a test script.
            TestData.UseGameData();
            TrophyShopMgr shop = new TrophyShopMgr();

            // Trophy 1 with one owned sells shop 1001 for 5000 GP; the shipped data has no row for
            // two owned, so that lookup is null.
            TrophyShopData upgrade = shop.GetDataFromTrophyRoom(1, 1);
            Assert.NotNull(upgrade);
            Assert.Equal(1001, upgrade.nShopID);
            Assert.Equal("GP", upgrade.strMoneyType);
            Assert.Equal(5000, upgrade.nMoneyCount);
            Assert.Null(shop.GetDataFromTrophyRoom(1, 2));

            // Trophy 3 is sold through in-app shop 9001, and IsAble separates it (true) from
            // trophy 1 (false).
            Assert.Equal(9001, shop.GetInappTrophyData(3).nInappShopID);
            Assert.True(shop.IsAble(3));
            Assert.False(shop.IsAble(1));
        }
        /// <summary>
        /// Copies a DateTime into the server's timestamp field by field down to whole seconds, so
        /// any sub-second part is dropped.
        /// </summary>
        static global::NetMessage.DBTIMESTAMP Stamp(System.DateTime t)
        {
            global::NetMessage.DBTIMESTAMP s = new global::NetMessage.DBTIMESTAMP();
            s.year = (ushort)t.Year; s.month = (ushort)t.Month; s.day = (ushort)t.Day;
            s.hour = (ushort)t.Hour; s.minute = (ushort)t.Minute; s.second = (ushort)t.Second;
            return s;
        }

        [Fact]
        public void PayoutsAccumulatePerWholeWaitUpToTheCap()
        {
            // One trophy that pays 5 per 60-minute wait and stops accumulating after 3 payouts.
            TestData.UseScript("test_trophy", "<db><Trophy_Reward_Set>"
                + "<Trophy_Reward_Info nTrophyID=\"7\" Name_Key=\"T\" Type=\"Repeat\" Waiting_Time=\"60\" Max_Accumulate=\"3\" Reward_Count1=\"5\" Getable=\"TRUE\"/>"
                + "</Trophy_Reward_Set></db>");
            Singleton<TimeManager>.Instance.SetStartTime();
            Assert.True(Singleton<TrophyMgr>.Instance.Parse("GAMEDATA/test_trophy"));
            // Now comes from the game's TimeManager, just started, and not from the system clock.
            System.DateTime now = Singleton<TimeManager>.Instance.GetCurrentTime();

            global::NetMessage.TROPHY_INFO info = new global::NetMessage.TROPHY_INFO();
            info.trophyId = 7;
            info.trophyCount = 1;
            // 150 minutes back is 2 whole waits (120) with 30 minutes into the third, so 30
            // minutes remain; the 29 to 31 range absorbs the dropped seconds and the time the test
            // takes.
            info.recvRewardTime = Stamp(now.AddMinutes(-150));
            TrophyBase trophy = new TrophyBase(info);
            Assert.Equal(2, trophy.CountAccumulate());          // 150 minutes of 60-minute waits
            Assert.Equal(10, trophy.CountRewardTotal());        // 2 x Reward_Count1
            Assert.InRange(trophy.GetRemainTime(3).TotalMinutes, 29, 31);

            // 600 minutes is 10 waits, which Max_Accumulate caps at 3, and a full pile counts as
            // completed.
            info.recvRewardTime = Stamp(now.AddMinutes(-600));
            Assert.Equal(3, trophy.CountAccumulate());          // capped by Max_Accumulate
            Assert.True(trophy.IsCompleted());

            // With no copies owned, nothing accumulates, whatever time has passed.
            info.trophyCount = 0;
            Assert.Equal(0, trophy.CountAccumulate());          // not owned
        }
        [Fact]
        public void CollectAllSumsTheReadyPayoutsOfOneMoneyWithItsPaidKind()
        {
            // GP, PAIDGP and STAR payouts at different waits; trophy 10 also pays GP but is never
            // given a record below, so its 99 must not appear in the sum.
            TestData.UseScript("test_trophy_all", "<db><Trophy_Reward_Set>"
                + "<Trophy_Reward_Info nTrophyID=\"7\" Type=\"Repeat\" Reward_Type1=\"GP\" Reward_Count1=\"5\" Waiting_Time=\"60\" Max_Accumulate=\"3\" Getable=\"TRUE\"/>"
                + "<Trophy_Reward_Info nTrophyID=\"8\" Type=\"Repeat\" Reward_Type1=\"PAIDGP\" Reward_Count1=\"10\" Waiting_Time=\"30\" Max_Accumulate=\"10\" Getable=\"TRUE\"/>"
                + "<Trophy_Reward_Info nTrophyID=\"9\" Type=\"Repeat\" Reward_Type1=\"STAR\" Reward_Count1=\"2\" Waiting_Time=\"60\" Max_Accumulate=\"5\" Getable=\"TRUE\"/>"
                + "<Trophy_Reward_Info nTrophyID=\"10\" Type=\"Repeat\" Reward_Type1=\"GP\" Reward_Count1=\"99\" Waiting_Time=\"60\" Max_Accumulate=\"5\" Getable=\"TRUE\"/>"
                + "</Trophy_Reward_Set></db>");
            Singleton<TimeManager>.Instance.SetStartTime();
            TrophyMgr mgr = Singleton<TrophyMgr>.Instance;
            Assert.True(mgr.Parse("GAMEDATA/test_trophy_all"));
            mgr.ClearTrophyList();   // one empty record per trophy, as the trophy list's answer starts
            System.DateTime now = Singleton<TimeManager>.Instance.GetCurrentTime();
            foreach (int id in new[] { 7, 8, 9 })
            {
                global::NetMessage.TROPHY_INFO info = new global::NetMessage.TROPHY_INFO();
                info.trophyId = id;
                info.trophyCount = 1;
                // 125 minutes back: trophies 7 and 9 have 2 waits of 60, trophy 8 has 4 waits of
                // 30, all under their caps.
                info.recvRewardTime = Stamp(now.AddMinutes(-125));
                mgr.SetTrophy(info);
            }

            int count = 0, total = 0;
            // The GP query takes both GP (trophy 7) and PAIDGP (trophy 8): count 2, total 2 x 5 +
            // 4 x 10 = 50.
            mgr.GetTrophyAllReward(global::NetMessage.ePLUS_TYPE.ePLUS_GP, ref count, ref total);
            Assert.Equal(2, count);                 // 10 is not owned
            Assert.Equal(2 * 5 + 4 * 10, total);    // 125 minutes: 2 waits of 60, 4 of 30
            // The call resets count and total instead of adding to them: after the STAR query they
            // hold 1 and 4, not 3 and 54.
            mgr.GetTrophyAllReward(global::NetMessage.ePLUS_TYPE.ePLUS_STAR, ref count, ref total);
            Assert.Equal(1, count);
            Assert.Equal(2 * 2, total);
            // Only the three trophies given a count of 1 pass the owned filter.
            Assert.Equal(3, mgr.GetTrophyList(gs.TROPHY_LIST_FILTER.TROPHY_LIST_FILTER_HAVE).Count);
        }
    }
}
