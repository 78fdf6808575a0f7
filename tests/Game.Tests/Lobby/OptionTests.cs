// Job 44 (options): a changed option is kept on the device and read back.
using Xunit;

namespace Game.Tests.Lobby
{
    [Collection("Lobby")]
    public class OptionTests
    {
        [Fact]
        public void ChangedOptionsAreKeptInPlayerPrefs()
        {
            LobbyData.UseGameData();
            OptionManager mgr = new OptionManager();
            mgr.m_kCurOption.m_bBGM = false;
            mgr.m_kCurOption.m_fSEVolume = 0.25f;
            mgr.m_kCurOption.m_eLocale = global::NetMessage.eLANGUAGE_CODE.LOCALE_ENG;
            mgr.m_kCurOption.m_bShotGuide = false;
            mgr.Save();

            OptionManager again = new OptionManager();
            Assert.False(again.m_kCurOption.m_bBGM);
            Assert.Equal(0.25f, again.m_kCurOption.m_fSEVolume);
            Assert.False(again.m_kCurOption.m_bShotGuide);
            Assert.True(again.m_kCurOption.m_bEffectSound);
            Assert.Equal(global::NetMessage.eLANGUAGE_CODE.LOCALE_ENG, again.GetCurrentLocale());
        }
    }
}
