// Job 40 (limited-time events): the weekday pushes of the day events, the coupons a round earns and the
// event bar's steps.
using System;
using Xunit;

namespace Game.Tests.Lobby
{
    [Collection("Lobby")]
    public class EventTests
    {
        [Fact]
        public void DayNamesFollowDayOfWeekAndAllMeansToday()
        {
            // without its constructor, which starts a coroutine on the engine
            ScheduleMgr mgr = (ScheduleMgr)System.Runtime.CompilerServices.RuntimeHelpers.GetUninitializedObject(typeof(ScheduleMgr));
            // Sunday to Saturday map to 0 to 6, the same order as DayOfWeek. The today lookup
            // below relies on this order.
            Assert.Equal(0, mgr.DayToInt("SUN"));
            Assert.Equal(1, mgr.DayToInt("MON"));
            Assert.Equal(6, mgr.DayToInt("SAT"));
            // Both "ALL" and today's own name are expected to give 0 hours.
            Assert.Equal(0, mgr.GetHours("ALL"));
            // Indexes the names by (int)DayOfWeek, where Sunday is 0; on a Wednesday this picks
            // "WED".
            string today = new[] { "SUN", "MON", "TUE", "WED", "THU", "FRI", "SAT" }[(int)DateTime.Now.DayOfWeek];
            Assert.Equal(0, mgr.GetHours(today));
        }

        [Fact]
        public void ARoundEarnsTheCouponsOfItsModeAndHolesWhileTheEventRuns()
        {
            // The shipped game data and the time manager's start time are set up before the coupon
            // manager is made, and CheckEventTime is then expected to hold.
            TestData.UseGameData();
            Singleton<TimeManager>.Instance.SetStartTime();
            CouponManager mgr = new CouponManager();
            Assert.True(mgr.CheckEventTime());

            // A career round at 18 earns 2 coupons, and 18 passes CheckCoupon while 9 does not. A
            // later round at 6 leaves GetCoupon at 0, so the count is replaced each round rather
            // than added to.
            mgr.CheckCondition(18, GameModeInfo.eGAME_MODE_INFO.eGAME_MODE_CAREER);
            Assert.Equal(2, mgr.GetCoupon);
            Assert.True(mgr.CheckCoupon(18, GameModeInfo.eGAME_MODE_INFO.eGAME_MODE_CAREER));
            Assert.False(mgr.CheckCoupon(9, GameModeInfo.eGAME_MODE_INFO.eGAME_MODE_CAREER));

            mgr.CheckCondition(6, GameModeInfo.eGAME_MODE_INFO.eGAME_MODE_CAREER);
            Assert.Equal(0, mgr.GetCoupon);
        }

        [Fact]
        public void TheEventBarMeasuresAStepOnItsOwnSpanAndTheWholeBarOnItsTotal()
        {
            EventBarMgr bar = new EventBarMgr();
            // The steps are 200, 500 and 800, the progress is 650, only step 1's reward is taken,
            // and the bar stands at step 3.
            global::NetMessage.sGAME_ANS_EVENTBAR_INFO msg = new global::NetMessage.sGAME_ANS_EVENTBAR_INFO(null);
            msg.step1 = 200;
            msg.step2 = 500;
            msg.step3 = 800;
            msg.progressValue = 650;
            msg.step1RewardComplete = 1;
            bar.mMsg = msg;
            bar.CurStep = 3;

            // Step 2 is passed, so it shows 100. Step 3 spans 500 to 800: (650-500)/300 gives 50.
            // The whole bar is 650/800 = 81.25, shown as 81.
            Assert.Equal(100, bar.Percentage(2));
            Assert.Equal(50, bar.Percentage(3));
            Assert.Equal(81, bar.Percentage());

            Assert.False(bar.IsRemainRewardStep(1));   // taken
            Assert.True(bar.IsRemainRewardStep(2));    // reached, not taken
            Assert.False(bar.IsRemainRewardStep(3));   // not reached
        }
    }
}
