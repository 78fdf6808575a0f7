// Job 45 (help): the shipped help menus, pages and texts.
using Xunit;

namespace Game.Tests.Lobby
{
    [Collection("Lobby")]
    public class HelpTests
    {
        [Fact]
        public void TheShippedHelpHasItsMenusAndPages()
        {
            // The shipped data is loaded first: the play rule menu exists with two pages, and text
            // 1 has one entry.
            TestData.UseGameData();
            HelpManager mgr = new HelpManager();
            Assert.NotNull(mgr.GetHelpMenuData(HelpStruct.HELP_BTN_INDEX.eHELP_BTN_INDEX_PLAYRULE));
            Assert.Equal(2, mgr.GetPageData(HelpStruct.HELP_BTN_INDEX.eHELP_BTN_INDEX_PLAYRULE).Count);
            Assert.Single(mgr.GetTextData(1));
        }
    }
}
