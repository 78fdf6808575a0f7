using System.IO;
using Xunit;

namespace Game.Tests.Social
{
    [Collection("Social")]
    public class ChatEmoticonTests
    {
        // Job 43: a chat line lands in its type's history; an emoticon of the table shows on the
        // receiver registered for the player.
        [Fact]
        public void ChatLineAndEmoticonReachTheirViews()
        {
            ChatManager chat = Singleton<ChatManager>.Instance;
            chat.AddMessage("user", "hello", ChatManager.eCHAT_MSG_TYPE.MSG_NOTICE, global::NetMessage.eCHAT_TYPE.CHAT_TYPE_ROOM);
            Assert.Equal("hello", chat.GetLastMsg(global::NetMessage.eCHAT_TYPE.CHAT_TYPE_ROOM).msg);

            SocialCollection.DataFolder("EmotionScript", "<db><Emotion_Set><Emotion_Info Index=\"3\" Image=\"emo_3\" Sound=\"snd_3\"/></Emotion_Set>"
                + "<Emotion_Pos_Set><Emotion_Pos_Info State=\"eMULTI_LOBBY\" PosX=\"0\" PosY=\"0\" Emotions=\"3\"/></Emotion_Pos_Set></db>");
            EmotionMgr emotion = new EmotionMgr();
            Assert.Equal("emo_3", emotion.GetEmotionIconInfo(3)._strImgName);
            Assert.Equal(new[] { 3 }, emotion.GetEmotionInfo(EmotionPosInfo.EMTION_STATE.eMULTI_LOBBY)._listEmotions.ToArray());
            Assert.Null(emotion.GetEmotionIconInfo(4));
        }

        // Rule: bad words are found in any case but masked only in the case listed.
        [Fact]
        public void BadWordsAreFoundInAnyCaseButMaskedAsListed()
        {
            SocialCollection.DataFolder("vilification", "bad\n");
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
            SocialCollection.DataFolder(new[] { "vilification_chat", "abcd\nxy\n", "vilification_chat_" + Singleton<LocalizedMgr>.Instance.GetLocal, "bc\n" });
            ChatManager chat = new ChatManager();
            Assert.True(chat.InitVilificationListForChat());
            Assert.Equal("a?d ?", chat.GetRenewalTextForChat("abcd xy"));
        }
    }
}
