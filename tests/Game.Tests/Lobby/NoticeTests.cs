// Job 2 (notices, banners, alarms): the notice's client version check.
using Xunit;

namespace Game.Tests.Lobby
{
    [Collection("Lobby")]
    public class NoticeTests
    {
        static bool Newest(string noticeVersion)
        {
            NoticeManager notice = new NoticeManager();
            LobbyData.Set(notice, "m_strVersion", noticeVersion);
            return notice.IsNewestClientVersion();
        }

        [Fact]
        public void TheClientsOwnVersionIsTheNewest()
        {
            Assert.True(Newest(gs.CConst.CL_STR_VERSION_));
        }

        [Fact]
        public void EachPartIsComparedOnItsOwnAndTheCountsMustMatch()
        {
            string[] parts = gs.CConst.CL_STR_VERSION_.Split('.');
            int last = int.Parse(parts[parts.Length - 1]);
            parts[parts.Length - 1] = (last + 1).ToString();
            Assert.False(Newest(string.Join(".", parts)));
            Assert.False(Newest(gs.CConst.CL_STR_VERSION_ + ".0"));
            Assert.True(Newest("0.0.0"));
            Assert.True(Newest("x.0.0"));
        }
    }
}
