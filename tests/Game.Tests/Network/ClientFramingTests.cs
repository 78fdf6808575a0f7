using System;
using System.Diagnostics;
using System.Text;
using System.Threading;
using Interface;
using NetMessage;
using Xunit;

namespace Game.Tests.Network
{
    /// <summary>
    /// The socket client's framing against a socket on 127.0.0.1: what it sends decodes, what the
    /// server sends is queued with its id, and a secured frame with a wrong MD5 closes the socket.
    /// </summary>
    public class ClientFramingTests
    {
        /// <summary>
        /// The session type passed to Connect and Send; queued entries carry it back as TYPE.
        /// </summary>
        const int GAME = 20000;

        // Takes queued entries until one matches, skipping the socket's log lines.
        public static CPacketWrapper WaitFor(CClient client, Func<CPacketWrapper, bool> match)
        {
            Stopwatch watch = Stopwatch.StartNew();
            // Polls the queue every 10 ms for up to 5 seconds, taking and dropping entries that
            // don't match; if none matches in that time, TimeoutException is thrown.
            while (watch.ElapsedMilliseconds < 5000)
            {
                CPacketWrapper p = client.GetQData();
                if (p == null)
                {
                    Thread.Sleep(10);
                    continue;
                }
                if (match(p)) return p;
            }
            throw new TimeoutException("nothing queued");
        }

        static CClient Connect(WireServer server)
        {
            CClient client = new CClient();
            Assert.True(client.Connect(GAME, "127.0.0.1", server.Port));
            // The server accepts only after Connect has returned, and the CONNECT entry is then
            // awaited because the client sends only once its connect has completed.
            server.Accept();
            // CONNECT_NOT also ends the wait, so a failed connect fails the assert below at once
            // instead of timing out.
            CPacketWrapper connected = WaitFor(client, p => p.MSGID == (short)eINTERFACE.CONNECT || p.MSGID == (short)eINTERFACE.CONNECT_NOT);
            Assert.Equal((short)eINTERFACE.CONNECT, connected.MSGID);
            Assert.Equal(GAME, connected.TYPE);
            return client;
        }

        [Fact]
        public void WhatTheClientSendsDecodes()
        {
            using (WireServer server = new WireServer())
            {
                CClient client = Connect(server);

                WireServer.ClientFrame codeBase = server.Read();
                Assert.Equal(1, codeBase.Id);
                Assert.Equal(new byte[8], codeBase.Payload);
                Assert.True(codeBase.Md5Ok);

                // 19 bytes: two whole XOR blocks and a clear tail
                byte[] payload = Encoding.ASCII.GetBytes("login request bytes");
                byte[] buffer = new byte[10240];
                payload.CopyTo(buffer, 0);
                Assert.True(client.Send(GAME, payload.Length, 21002, buffer));

                WireServer.ClientFrame frame = server.Read();
                Assert.Equal(21002, frame.Id);
                Assert.Equal(payload, frame.Payload);
                Assert.True(frame.Md5Ok);
                // The sequence goes up by one from the client's first frame to this one.
                Assert.Equal((ushort)(codeBase.Sequence + 1), frame.Sequence);
            }
        }

        [Fact]
        public void WhatTheServerSendsIsQueuedWithItsId()
        {
            using (WireServer server = new WireServer())
            {
                CClient client = Connect(server);

                server.SendPlain(22002, new byte[] { 1, 0, 0, 7, 0 });
                server.SendSecured(22005, Encoding.ASCII.GetBytes("secured answer"), true);

                CPacketWrapper plain = WaitFor(client, p => p.MSGID == 22002);
                Assert.Equal(GAME, plain.TYPE);
                Assert.Equal(5, plain.DATA_LEN);
                // The five payload bytes come through, and the byte after them is zero.
                Assert.Equal(new byte[] { 1, 0, 0, 7, 0, 0 }, plain.data[..6]);

                CPacketWrapper secured = WaitFor(client, p => p.MSGID == 22005);
                Assert.Equal("secured answer", Encoding.ASCII.GetString(secured.data, 0, 14));
            }
        }

        // A closed socket keeps its handle number on this runtime; the session connects again.
        [Fact]
        public void ASecondConnectAfterACloseConnects()
        {
            using (WireServer first = new WireServer())
            using (WireServer second = new WireServer())
            {
                CClient client = Connect(first);
                // After DisConnect, the same CClient connects to a second server on the same
                // session type.
                client.DisConnect(GAME);
                Assert.False(client.IsConnected(GAME));

                Assert.True(client.Connect(GAME, "127.0.0.1", second.Port));
                second.Accept();
                CPacketWrapper again = WaitFor(client, p => p.MSGID == (short)eINTERFACE.CONNECT || p.MSGID == (short)eINTERFACE.CONNECT_NOT);
                Assert.Equal((short)eINTERFACE.CONNECT, again.MSGID);
            }
        }

        [Fact]
        public void Md5MismatchClosesTheSocket()
        {
            using (WireServer server = new WireServer())
            {
                CClient client = Connect(server);

                // The last argument false makes this secured frame fail the client's MD5 check;
                // the earlier test's send with true passes it.
                server.SendSecured(22005, Encoding.ASCII.GetBytes("tampered answer"), false);

                // Waiting for either id shows that DISCONNECT_NOT arrives instead of the tampered
                // answer, and the socket is then found closed on both sides.
                CPacketWrapper closed = WaitFor(client, p => p.MSGID == (short)eINTERFACE.DISCONNECT_NOT || p.MSGID == 22005);
                Assert.Equal((short)eINTERFACE.DISCONNECT_NOT, closed.MSGID);
                Assert.Equal(GAME, closed.TYPE);
                Assert.False(client.IsConnected(GAME));
                Assert.True(server.ClosedByClient());
            }
        }
    }
}
