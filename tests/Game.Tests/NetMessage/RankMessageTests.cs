using System;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using NetMessage;
using Xunit;

namespace Game.Tests.NetMessageTests
{
    /// <summary>
    /// A server-side reader on loopback: accepts one CClient connection and returns the payload of
    /// the next frame with the given message id (the XOR is undone, sequence and MD5 dropped).
    /// </summary>
    internal sealed class LoopbackFrameReader : IDisposable
    {
        private readonly TcpListener m_Listener = new TcpListener(IPAddress.Loopback, 0);
        private TcpClient m_Accepted;
        public Interface.CClient Client = new Interface.CClient();

        public LoopbackFrameReader()
        {
            m_Listener.Start();
            int port = ((IPEndPoint)m_Listener.LocalEndpoint).Port;
            Client.Connect(20000, "127.0.0.1", port);
            m_Accepted = m_Listener.AcceptTcpClient();
            m_Accepted.ReceiveTimeout = 5000;
            for (int i = 0; i < 100 && !Client.IsConnected(20000); i++)
                Thread.Sleep(20);
        }

        public byte[] ReadPayload(int msgId)
        {
            NetworkStream ns = m_Accepted.GetStream();
            while (true)
            {
                byte[] head = ReadExact(ns, 4);
                int total = BitConverter.ToInt16(head, 0);
                int id = BitConverter.ToUInt16(head, 2);
                byte[] body = ReadExact(ns, total - 4 - 32);
                ReadExact(ns, 32);
                CNetUtil.Instance.DataXOR(body, body.Length);
                if (id != msgId)
                    continue;
                byte[] payload = new byte[body.Length - 2];
                Buffer.BlockCopy(body, 0, payload, 0, payload.Length);
                return payload;
            }
        }

        private static byte[] ReadExact(NetworkStream ns, int len)
        {
            byte[] buf = new byte[len];
            int got = 0;
            while (got < len)
            {
                int n = ns.Read(buf, got, len - got);
                if (n <= 0) throw new InvalidOperationException("connection closed");
                got += n;
            }
            return buf;
        }

        public void Dispose()
        {
            Client.DisConnect(20000);
            m_Accepted.Close();
            m_Listener.Stop();
        }
    }

    public class RankMessageTests
    {
        [Fact]
        public void WorldRankRequestIsReadBackByTheServer()
        {
            using (LoopbackFrameReader server = new LoopbackFrameReader())
            {
                sGAME_REQ_WORLDRANK_RANK_INFO req = new sGAME_REQ_WORLDRANK_RANK_INFO(null);
                req.worldRankId = 37;
                req.startRank = 26;
                req.MakeByteStream(server.Client);

                byte[] payload = server.ReadPayload(21357);
                int pos = 0, worldRankId = 0, startRank = 0;
                CONVERT_DATA.StreamToInt(ref payload, ref pos, ref worldRankId);
                CONVERT_DATA.StreamToInt(ref payload, ref pos, ref startRank);
                Assert.Equal(8, payload.Length);
                Assert.Equal(37, worldRankId);
                Assert.Equal(26, startRank);
            }
        }

        [Fact]
        public void PvpRankingListIsParsedWithItsCount()
        {
            byte[] stream = new byte[10240];
            int pos = 0;
            CONVERT_DATA.ByteToStream(ref stream, ref pos, 1);
            CONVERT_DATA.UShortToStream(ref stream, ref pos, 0);
            PVP_RANK mine = new PVP_RANK { rank = 7, ladderPoint = 1500 };
            mine.MakeByteStream(ref stream, ref pos);
            CONVERT_DATA.IntToStream(ref stream, ref pos, 2);
            for (int i = 0; i < 50; i++)
            {
                PVP_RANK_INFO row = new PVP_RANK_INFO();
                if (i < 2)
                {
                    row.uId = 100 + i;
                    row.pvpRankData.rank = i + 1;
                    row.pvpRankData.ladderPoint = 2000 - i;
                    row.rankUserData.uId = 100 + i;
                    "pro".ToCharArray().CopyTo(row.rankUserData.loginId, 0);
                }
                row.MakeByteStream(ref stream, ref pos);
            }

            sGAME_ANS_PVP_RANKING ans = new sGAME_ANS_PVP_RANKING(null);
            ans.ParseByteStream(ref stream);

            Assert.Equal(1, ans.ack);
            Assert.Equal(7, ans.myPvpRankData.rank);
            Assert.Equal(1500, ans.myPvpRankData.ladderPoint);
            Assert.Equal(2, ans.rankCount);
            Assert.Equal(101, ans.pvpRankInfo[1].rankUserData.uId);
            Assert.Equal(1999, ans.pvpRankInfo[1].pvpRankData.ladderPoint);
            Assert.Equal("pro", new string(ans.pvpRankInfo[0].rankUserData.loginId).TrimEnd('\0'));
            Assert.Equal(0, ans.pvpRankInfo[2].uId);
        }
    }
}
