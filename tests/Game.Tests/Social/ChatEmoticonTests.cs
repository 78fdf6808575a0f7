using System.IO;
using Xunit;

namespace Game.Tests.Social
{
    [Collection("Social")]
    public class ChatEmoticonTests
    {
        // Rule: bad words are found in any case but masked only in the case listed.
        [Fact]
        public void BadWordsAreFoundInAnyCaseButMaskedAsListed()
        {
            TestData.UseScripts("vilification", "bad\n");
            ChatManager chat = new ChatManager();
            chat.InitVilificationList();
            Assert.True(chat.IsInitVilification("so BAD"));
            Assert.Equal("so BAD", chat.GetRenewalText("so BAD"));
            Assert.Equal("so ?", chat.GetRenewalText("so bad"));
        }

        // Rule: the fourth message inside the window starts the ban.
        [Fact]
        public void FourthMessageInTheWindowIsBanned()
        {
            ChatManager chat = new ChatManager();
            Assert.True(chat.CheckTimeCondition());
            Assert.True(chat.CheckTimeCondition());
            Assert.True(chat.CheckTimeCondition());
            Assert.False(chat.CheckTimeCondition());
        }

        // Rule: in chat the player's language list is masked first, so a shared word holding one
        // of its words is no longer found whole.
        [Fact]
        public void ChatMasksTheLanguageListBeforeTheSharedOne()
        {
            TestData.UseScripts(new[] { "vilification_chat", "abcd\nxy\n", "vilification_chat_" + Singleton<LocalizedMgr>.Instance.GetLocal, "bc\n" });
            ChatManager chat = new ChatManager();
            Assert.True(chat.InitVilificationListForChat());
            Assert.Equal("a?d ?", chat.GetRenewalTextForChat("abcd xy"));
        }
    }
}
