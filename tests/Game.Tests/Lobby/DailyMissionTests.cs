// Job 38 (daily missions): a mission's state from its progress record.
using Xunit;

namespace Game.Tests.Lobby
{
    [Collection("Lobby")]
    public class DailyMissionTests
    {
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
            Assert.Equal(eRecvRewardState.Hold, mgr.GetState(Info(0, 0)));
            Assert.Equal(eRecvRewardState.Start, mgr.GetState(Info(0, 3)));
            Assert.Equal(eRecvRewardState.Complete, mgr.GetState(Info(1, 3)));
            Assert.Equal(eRecvRewardState.CompleteRecv, mgr.GetState(Info(2, 3)));
            Assert.Equal(eRecvRewardState.Hold, mgr.GetState(Info(7, 3)));
        }
    }
}
