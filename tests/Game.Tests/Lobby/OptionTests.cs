// Job 44 (options): the texts follow the language.
using Xunit;

namespace Game.Tests.Lobby
{
    [Collection("Lobby")]
    public class OptionTests
    {
        [Fact]
        public void TextsFollowTheLanguageAndAMissingKeyIsEmpty()
        {
            // Both rows use the key HELLO. The second row has text only for KOR and ENG, and it
            // matters only after ParseNew.
            TestData.UseScript("Texts", "<db><LocalizedTextSet>"
                + "<LocalizedText KEY=\"HELLO\" KOR=\"k\" ENG=\"e\" JPN=\"j\" GER=\"g\" FRN=\"f\" ZHCN=\"c\" ZHTW=\"t\"/>"
                + "<LocalizedText KEY=\"HELLO\" KOR=\"k2\" ENG=\"e2\" JPN=\"\" GER=\"\" FRN=\"\" ZHCN=\"\" ZHTW=\"\"/>"
                + "</LocalizedTextSet></db>");
            LocalizedMgr texts = new LocalizedMgr();
            texts.Parse("GAMEDATA/Texts");
            // Expected text for LocalIndex 0 to 6 is KOR, JPN, ZHCN, ZHTW, ENG, FRN, GER, which is
            // not the order of the XML attributes. After Parse, the first row's text is kept.
            string[] expected = { "k", "j", "c", "t", "e", "f", "g" };
            for (int i = 0; i < expected.Length; i++)
            {
                texts.LocalIndex = i;
                Assert.Equal(expected[i], texts.GetLocalText("HELLO"));
            }
            Assert.Equal(string.Empty, texts.GetLocalText("NO_SUCH_KEY"));
            // An index past the languages gives an empty string, not an exception.
            texts.LocalIndex = 42;
            Assert.Equal(string.Empty, texts.GetLocalText("HELLO"));

            // a second file's text of a key replaces the first only through ParseNew
            texts.LocalIndex = (int)global::NetMessage.eLANGUAGE_CODE.LOCALE_ENG;
            // Re-reads the same script through ParseNew, so the later row's ENG text "e2" now
            // replaces "e".
            texts.ParseNew("GAMEDATA/Texts");
            Assert.Equal("e2", texts.GetLocalText("HELLO"));
        }
    }
}
