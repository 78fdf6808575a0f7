using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;

namespace Game.Tests.NetMessage
{
    /// <summary>
    /// Test helpers: Game types by name, and a one-connection game server on loopback that reads
    /// the frames CClient sends (length, id, XORed payload and sequence, MD5 text).
    /// </summary>
    public static class Wire
    {
        public const int GameServer = 20000;

        public static Type GameType(string name)
        {
            return Type.GetType(name + ", Game");
        }

        public static dynamic New(string name, params object[] args)
        {
            return Activator.CreateInstance(GameType(name), args);
        }

        /// <summary>A packet class built the way the handlers build it, with no error handler.</summary>
        public static dynamic Packet(string name)
        {
            return New("NetMessage." + name, new object[] { null });
        }

        public sealed class Server : IDisposable
        {
            private readonly TcpListener m_Listener;
            private Socket m_Socket;
            public readonly dynamic Client;

            public Server()
            {
                m_Listener = new TcpListener(IPAddress.Loopback, 0);
                m_Listener.Start();
                Client = New("Interface.CClient");
                Client.Connect(GameServer, "127.0.0.1", ((IPEndPoint)m_Listener.LocalEndpoint).Port);
                m_Socket = m_Listener.AcceptSocket();
                m_Socket.ReceiveTimeout = 5000;
                // The client opens every connection with its code-base frame (id 1, eight zero bytes).
                Frame first = Read();
                if (first.Id != 1 || first.Payload.Length != 8)
                    throw new InvalidDataException("no code-base frame");
            }

            public Frame Read()
            {
                byte[] head = ReadExactly(4);
                int len = BitConverter.ToInt16(head, 0);
                short id = BitConverter.ToInt16(head, 2);
                byte[] body = ReadExactly(len - 4 - 32);
                string md5 = Encoding.ASCII.GetString(ReadExactly(32));
                byte[] signed = new byte[4 + body.Length];
                Buffer.BlockCopy(head, 0, signed, 0, 4);
                Buffer.BlockCopy(body, 0, signed, 4, body.Length);
                dynamic util = GameType("CNetUtil").GetProperty("Instance").GetValue(null);
                if ((string)util.MD5HashFunc(signed) != md5)
                    throw new InvalidDataException("MD5 mismatch");
                // XOR is its own inverse; the last two bytes are the sequence number.
                util.DataXOR(body, body.Length);
                byte[] payload = new byte[body.Length - 2];
                Buffer.BlockCopy(body, 0, payload, 0, payload.Length);
                return new Frame { Id = id, Payload = payload };
            }

            private byte[] ReadExactly(int count)
            {
                byte[] buf = new byte[count];
                int got = 0;
                while (got < count)
                {
                    int n = m_Socket.Receive(buf, got, count - got, SocketFlags.None);
                    if (n == 0)
                        throw new EndOfStreamException();
                    got += n;
                }
                return buf;
            }

            public void Dispose()
            {
                Client.DisConnect(GameServer);
                m_Socket.Close();
                m_Listener.Stop();
            }
        }

        public sealed class Frame
        {
            public short Id;
            public byte[] Payload;

            public BinaryReader Reader()
            {
                return new BinaryReader(new MemoryStream(Payload));
            }
        }

        /// <summary>Bytes as the server would put them in an answer, padded like CClient's 10240-byte buffer.</summary>
        public static byte[] Answer(Action<BinaryWriter> write)
        {
            MemoryStream ms = new MemoryStream();
            BinaryWriter w = new BinaryWriter(ms);
            write(w);
            byte[] data = new byte[10240];
            Buffer.BlockCopy(ms.ToArray(), 0, data, 0, (int)ms.Length);
            return data;
        }

        /// <summary>Writes a struct with its own writer at the writer's position.</summary>
        public static void Struct(BinaryWriter w, dynamic value)
        {
            byte[] buf = new byte[10240];
            int pos = 0;
            value.MakeByteStream(ref buf, ref pos);
            w.Write(buf, 0, pos);
        }
    }
}
