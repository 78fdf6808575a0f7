using System;
using System.Diagnostics;
using System.Text;
using System.Threading;
using Game.Tests.Network;
using NetMessage;
using Xunit;

namespace Game.Tests.Social
{
    /// <summary>
    /// What the stand-in does not look at: the fields a social request puts on the wire, and the
    /// branches of answers that carry data (mails of each kind, a friend by id, a notice line),
    /// through a test socket on 127.0.0.1 (reached through the GAME_SERVER setting).
    /// </summary>
    [Collection("Network")]
    public class SocialWireTests : IDisposable
    {
        readonly WireServer server = new WireServer();
        int serverType;

        public SocialWireTests()
        {
            // No socket of an earlier run left open, nor its close notice queued: the client would not
            // connect a type again while its socket is open.
            foreach (int type in new[] { CNetwork.SERVER_TYPE_AUTH, CNetwork.SERVER_TYPE_GAME, (int)eSERVER_TYPE.CHAT })
                CNetwork.Instance.DisconnetServer(type);
            Environment.SetEnvironmentVariable(CNetwork.SERVER_SETTING, "127.0.0.1:" + server.Port);
        }

        public void Dispose()
        {
            CNetwork.Instance.DisconnetServer(serverType);
            Environment.SetEnvironmentVariable(CNetwork.SERVER_SETTING, null);
            server.Dispose();
        }

        void Connect(int type)
        {
            serverType = type;
            // the code names other hosts; the setting sends the connect to the test socket
            CNetwork.Instance.ConnectServer("server.example", 1, serverType);
            server.Accept();
            // the connect frame: the client sends it once its session is listed, which the connect check reads
            server.Read();
            PumpUntil(() => CNetwork.Instance.IsConnect(serverType));
        }

        static void PumpUntil(Func<bool> done)
        {
            Stopwatch watch = Stopwatch.StartNew();
            while (!done())
            {
                if (watch.ElapsedMilliseconds > 5000) throw new TimeoutException("not reached");
                CNetwork.Instance.UpdateNetwork();
                Thread.Sleep(10);
            }
        }

        // The first pos bytes of body: the answer as written.
        static byte[] Take(byte[] body, int pos)
        {
            byte[] sent = new byte[pos];
            Array.Copy(body, sent, pos);
            return sent;
        }

        static void AckHeader(ref byte[] body, ref int pos)
        {
            CONVERT_DATA.ByteToStream(ref body, ref pos, 1);
            CONVERT_DATA.UShortToStream(ref body, ref pos, 0);
        }

        // Mail: opening the mailbox asks for its first page; the mails of the answer, whatever their
        // kind, go to the tab of the box asked for.
        [Fact]
        public void MailboxRequestAndItsMailsInTheTabs()
        {
            Connect(CNetwork.SERVER_TYPE_GAME);
            PostManager mail = Singleton<PostManager>.Instance;
            mail.mPostBox = null;

            CNetwork.Instance.GAME_REQ_OPEN_MAILBOX(0, eMAILBOX_TYPE.PERSONAL);
            Assert.Equal(1, server.ReadUntil((int)CONST_PACKITEM.PM_GAME_REQ_OPEN_MAILBOX).Payload[0]);

            byte[] body = new byte[16384];
            int pos = 0;
            AckHeader(ref body, ref pos);
            CONVERT_DATA.ByteToStream(ref body, ref pos, 3);
            byte[] kinds = { (byte)eMAIL_TYPE.CASH_MAIL, (byte)eMAIL_TYPE.SYSTEM_MAIL, (byte)eMAIL_TYPE.NORMAL_MAIL };
            for (int i = 0; i < GLOBAL_CONST.MAX_MAIL_COUNT; ++i)
            {
                TINYMAILINFO info = new TINYMAILINFO();
                if (i < kinds.Length)
                {
                    info.mailUniqueId = 500 + i;
                    info.mailType = kinds[i];
                }
                info.MakeByteStream(ref body, ref pos);
            }
            mail.ListClear(eMAILBOX_TYPE.eTY_ALLMAIL);
            server.SendPlain((int)CONST_PACKITEM.PM_GAME_ANS_OPEN_MAILBOX, Take(body, pos));
            PumpUntil(() => mail.mSystemPostList.Count == 3);

            Assert.Equal(new double[] { 500, 501, 502 }, mail.mSystemPostList.ConvertAll(p => p.PostID));
            Assert.Empty(mail.mRewardPostList);
            Assert.Empty(mail.mGeneralReceivePostList);
        }

        // Friends: adding a friend by name sends the name; the answer puts the player in the friend
        // list; deleting sends the id and the list, and the answer takes the player out.
        [Fact]
        public void FriendAddedAndDeletedThroughTheServer()
        {
            Connect(CNetwork.SERVER_TYPE_GAME);
            FriendManager friends = Singleton<FriendManager>.Instance;
            friends.ClearLists();

            CNetwork.Instance.GAME_REQ_FRIEND_ADD("pal");
            byte[] add = server.ReadUntil((int)CONST_PACKITEM.PM_GAME_REQ_FRIEND_ADD).Payload;
            Assert.Equal("pal", Encoding.Unicode.GetString(add, 0, 6));

            byte[] body = new byte[4096];
            int pos = 0;
            AckHeader(ref body, ref pos);
            FRIEND_ADDITIONAL_INFO info = new FRIEND_ADDITIONAL_INFO();
            info.uId = 77;
            "pal".ToCharArray().CopyTo(info.loginId, 0);
            info.level = 5;
            info.MakeByteStream(ref body, ref pos);
            server.SendPlain((int)CONST_PACKITEM.PM_GAME_ANS_FRIEND_ADD, Take(body, pos));
            PumpUntil(() => friends.IsMyFriend(77));
            Assert.Equal("pal", friends.GetMyFriend(77).strUserNick);

            CNetwork.Instance.GAME_REQ_FRIEND_DEL(77, FriendManager.eFriendState.FRIEND);
            byte[] del = server.ReadUntil((int)CONST_PACKITEM.PM_GAME_REQ_FRIEND_DEL).Payload;
            Assert.Equal((int)FriendManager.eFriendState.FRIEND, BitConverter.ToInt32(del, 0));
            Assert.Equal(77, BitConverter.ToInt64(del, 4));

            pos = 0;
            AckHeader(ref body, ref pos);
            CONVERT_DATA.IntToStream(ref body, ref pos, (int)FriendManager.eFriendState.FRIEND);
            CONVERT_DATA.LongToStream(ref body, ref pos, 77);
            server.SendPlain((int)CONST_PACKITEM.PM_GAME_ANS_FRIEND_DEL, Take(body, pos));
            PumpUntil(() => !friends.IsMyFriend(77));
        }

        // Chat: a chat line goes to the chat server with its kind; a notice line from the server
        // lands in the chat history.
        [Fact]
        public void ChatLineSentAndNoticeLineReceived()
        {
            Connect((int)eSERVER_TYPE.CHAT);
            ChatManager chat = Singleton<ChatManager>.Instance;

            Assert.True(CNetwork.Instance.CHAT_REQ_CHAT_MESSAGE("hi all", "me", eCHAT_TYPE.CHAT_TYPE_ROOM));
            WireServer.ClientFrame frame = server.ReadUntil((int)eSERVER_CHAT_REQ.CHAT_REQ_CHAT_MESSAGE);
            // the kind byte first, then the receiver and the line in UTF-16
            Assert.Equal((byte)eCHAT_TYPE.CHAT_TYPE_ROOM, frame.Payload[0]);
            Assert.Contains("hi all", Encoding.Unicode.GetString(frame.Payload, 1, frame.Payload.Length - 1));

            byte[] body = new byte[4096];
            int pos = 0;
            CONVERT_DATA.ByteToStream(ref body, ref pos, 4);
            CONVERT_DATA.CharToStream(ref body, ref pos, "gm".ToCharArray(), SIZE_DEFINE.MAX_ID_SIZE);
            CONVERT_DATA.CharToStream(ref body, ref pos, "welcome".ToCharArray(), sCHAT_REQ_CHAT_MESSAGE.MAX_CHAT_SIZE);
            server.SendPlain((int)eSERVER_CHAT_NOT.CHAT_NOT_NORMAL_MESSAGE, Take(body, pos));
            // a notice (4) of the chat server is kept with the default lines
            PumpUntil(() => chat.m_chatQue[(int)eCHAT_TYPE.DEFAULT] != null && chat.GetLastMsg(eCHAT_TYPE.DEFAULT).msg == "welcome");
            Assert.Equal("[All]", chat.GetLastMsg(eCHAT_TYPE.DEFAULT).title);
        }
    }
}
