/*
 * A loopback TCP listener that accepts one client, decodes the frames it sends and writes frames
 * back to it. Every frame starts with a 2-byte total length that counts the header, then a 2-byte
 * id. A client frame's body is XORed with the alternating keys and ends with a 2-byte sequence,
 * followed by 32 ASCII hex MD5 characters. Accept must run before any read or send, because it
 * sets the stream they use.
 */
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Security.Cryptography;
using System.Text;

namespace Game.Tests.Network
{
    /// <summary>
    /// A test socket on 127.0.0.1 that reads the client's frames and writes plain or secured
    /// frames, as network.md describes the wire format.
    /// </summary>
    public sealed class WireServer : IDisposable
    {
        static readonly byte[][] Keys = { Encoding.ASCII.GetBytes("KEYPART1"), Encoding.ASCII.GetBytes("KEYPART2") };

        readonly TcpListener listener;
        TcpClient client;
        NetworkStream stream;

        public WireServer()
        {
            // Port 0 lets the system choose a free port, which Port then reports.
            listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
        }

        public int Port
        {
            get { return ((IPEndPoint)listener.LocalEndpoint).Port; }
        }

        public void Accept()
        {
            listener.Server.ReceiveTimeout = 5000;
            var task = listener.AcceptTcpClientAsync();
            if (!task.Wait(5000)) throw new TimeoutException("no connection");
            client = task.Result;
            // The receive timeout makes a stuck read throw after five seconds instead of hanging
            // the test.
            client.ReceiveTimeout = 5000;
            stream = client.GetStream();
        }

        /// <summary>
        /// Only whole 8-byte blocks are changed, using Keys[0] and Keys[1] in turn, so with len 13
        /// one block is XORed and the last 5 bytes stay as they are. XOR undoes itself, so the same
        /// call both encodes and decodes.
        /// </summary>
        public static void Xor(byte[] data, int len)
        {
            for (int i = 0; i < len / 8; i++)
                for (int j = 0; j < 8; j++)
                    data[i * 8 + j] ^= Keys[i % 2][j];
        }

        public static string Md5Hex(byte[] data, int len)
        {
            StringBuilder sb = new StringBuilder();
            foreach (byte b in MD5.HashData(new ReadOnlySpan<byte>(data, 0, len))) sb.Append(b.ToString("x2"));
            return sb.ToString();
        }

        public sealed class ClientFrame
        {
            public int Id;
            public byte[] Payload;
            public ushort Sequence;
            public bool Md5Ok;
        }

        // Reads one client frame: length, id, XORed payload and sequence, hex MD5.
        public ClientFrame Read()
        {
            byte[] head = ReadExactly(4);
            // The length is read in the machine's byte order. A payload of 8 bytes gives a body of
            // 10 and a total of 46.
            int total = BitConverter.ToInt16(head, 0);
            byte[] frame = new byte[total];
            head.CopyTo(frame, 0);
            ReadExactly(total - 4).CopyTo(frame, 4);
            int bodyLen = total - 4 - 32;
            byte[] body = new byte[bodyLen];
            Buffer.BlockCopy(frame, 4, body, 0, bodyLen);
            // Only the copy is decoded, so frame still holds the XORed bytes that the MD5 below
            // was taken over.
            Xor(body, bodyLen);
            ClientFrame f = new ClientFrame();
            f.Id = BitConverter.ToInt16(frame, 2);
            f.Payload = new byte[bodyLen - 2];
            Buffer.BlockCopy(body, 0, f.Payload, 0, f.Payload.Length);
            f.Sequence = BitConverter.ToUInt16(body, bodyLen - 2);
            // The hash covers the header and the XORed body, and is compared as lowercase hex.
            f.Md5Ok = Md5Hex(frame, 4 + bodyLen) == Encoding.ASCII.GetString(frame, 4 + bodyLen, 32);
            return f;
        }

        // Reads frames until one with the given id comes (the connect frame comes first).
        public ClientFrame ReadUntil(int id)
        {
            while (true)
            {
                ClientFrame f = Read();
                if (f.Id == id) return f;
            }
        }

        public void SendPlain(int id, byte[] payload)
        {
            byte[] frame = new byte[4 + payload.Length];
            BitConverter.GetBytes((short)frame.Length).CopyTo(frame, 0);
            BitConverter.GetBytes((short)id).CopyTo(frame, 2);
            payload.CopyTo(frame, 4);
            stream.Write(frame, 0, frame.Length);
        }

        // A secured frame: negative id, XORed payload and sequence, hex MD5 (or a wrong one).
        public void SendSecured(int id, byte[] payload, bool goodMd5)
        {
            int bodyLen = payload.Length + 2;
            byte[] frame = new byte[4 + bodyLen + 32];
            BitConverter.GetBytes((short)frame.Length).CopyTo(frame, 0);
            // The id is negated, and the hash is taken after the XOR, as Read expects.
            BitConverter.GetBytes((short)-id).CopyTo(frame, 2);
            byte[] body = new byte[bodyLen];
            payload.CopyTo(body, 0);
            Xor(body, bodyLen);
            body.CopyTo(frame, 4);
            // A false goodMd5 writes thirty-two '0' characters in place of the hash.
            string md5 = goodMd5 ? Md5Hex(frame, 4 + bodyLen) : new string('0', 32);
            Encoding.ASCII.GetBytes(md5).CopyTo(frame, 4 + bodyLen);
            stream.Write(frame, 0, frame.Length);
        }

        // True when the client has closed its end.
        public bool ClosedByClient()
        {
            try
            {
                byte[] one = new byte[1];
                while (true)
                {
                    // Any data still arriving is read and thrown away. Only a zero-byte read or an
                    // IOException ends the loop.
                    int n = stream.Read(one, 0, 1);
                    if (n == 0) return true;
                }
            }
            catch (IOException)
            {
                return true;
            }
        }

        public void CloseClient()
        {
            client.Close();
        }

        byte[] ReadExactly(int n)
        {
            byte[] buf = new byte[n];
            int got = 0;
            while (got < n)
            {
                // Read may return fewer bytes than asked for, so the loop continues until n bytes
                // have arrived. A zero-byte read means the client closed the connection.
                int r = stream.Read(buf, got, n - got);
                if (r <= 0) throw new EndOfStreamException();
                got += r;
            }
            return buf;
        }

        public void Dispose()
        {
            if (client != null) client.Close();
            listener.Stop();
        }
    }
}
