// Job 38 (daily missions): a mission's state from its progress record, the missions ready to be taken
// and the event missions all done.
using Xunit;

namespace Game.Tests.Lobby
{
    [Collection("Lobby")]
    public class DailyMissionTests
    {
        /// <summary>
        /// Builds a progress record with only the reward flag and the progress value set; every
        /// other field keeps MISSION_INFO's default.
        /// </summary>
        static global::NetMessage.MISSION_INFO Info(byte recvReward, int progress)
        {
            global::NetMessage.MISSION_INFO info = new global::NetMessage.MISSION_INFO();
            info.recvReward = recvReward;
            info.progressVal = progress;
            return info;
        }

        [Fact]
        public void AHeldMissionWithProgressHasStarted()
        {
            DailyMissionMgr mgr = new DailyMissionMgr();
            // The expected mapping: recvReward 0 gives Hold at progress 0 and Start at progress 3.
            // A value of 1 gives Complete, 2 gives CompleteRecv, and 7, outside those, falls back
            // to Hold.
            Assert.Equal(eRecvRewardState.Hold, mgr.GetState(Info(0, 0)));
            Assert.Equal(eRecvRewardState.Start, mgr.GetState(Info(0, 3)));
            Assert.Equal(eRecvRewardState.Complete, mgr.GetState(Info(1, 3)));
            Assert.Equal(eRecvRewardState.CompleteRecv, mgr.GetState(Info(2, 3)));
            Assert.Equal(eRecvRewardState.Hold, mgr.GetState(Info(7, 3)));
        }

        [Fact]
        public void OnlyMissionsReadyAndNotTakenCountAsCompleteAndNoSubMissionsMeansAllDone()
        {
            DailyMissionMgr mgr = new DailyMissionMgr();
            Assert.Equal(0, mgr.GetDailyCompleteCount());
            // Four records with reward states 0, 1, 2 and 1 are expected to count 2, the two at
            // state 1. The one at 0 and the one at 2 do not count.
            byte[] states = { 0, 1, 2, 1 };
            for (int i = 0; i < states.Length; i++)
            {
                global::NetMessage.MISSION_INFO info = Info(states[i], 1);
                // Gives each record its own id, 1 to 4.
                info.missionId = (short)(i + 1);
                mgr.SetProgressDailyMission(info);
            }
            Assert.Equal(2, mgr.GetDailyCompleteCount());

            // With no sub mission added, the empty list counts as all done. One MissionInfo at
            // state 1 beside one at state 2 makes it false.
            Assert.True(mgr.AllSubMissionComplete());
            mgr.AddList(new global::NetMessage.MissionInfo { state = 2 });
            mgr.AddList(new global::NetMessage.MissionInfo { state = 1 });
            Assert.False(mgr.AllSubMissionComplete());
        }
    }
}
