// Stand-in for the game servers: the wire format of the client's socket (a length-prefixed frame
// per message). This program shares no code with the client; it only speaks the same format.
using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;

namespace GameServer
{
    /// <summary>
    /// Client to server: int16 total length, int16 id, the body (payload and a 2-byte sequence)
    /// XORed in whole 8-byte blocks, then the 32-char hex MD5 of everything before it.
    /// Server to client: int16 length (4 + payload), int16 id, the payload in clear.
    /// </summary>
    public static class Frame
    {
        static readonly byte[][] Keys = { Encoding.ASCII.GetBytes("KEYPART1"), Encoding.ASCII.GetBytes("KEYPART2") };

        public static void Xor(byte[] data, int len)
        {
            for (int i = 0; i < len / 8; i++)
                for (int j = 0; j < 8; j++)
                    data[i * 8 + j] ^= Keys[i % 2][j];
        }

        public static string Md5Hex(byte[] data, int len)
        {
            byte[] hash = MD5.HashData(new ReadOnlySpan<byte>(data, 0, len));
            StringBuilder sb = new StringBuilder();
            foreach (byte b in hash) sb.Append(b.ToString("x2"));
            return sb.ToString();
        }

        // Reads one client frame; returns false at the end of the stream. md5Ok tells whether the
        // fingerprint matched.
        public static bool Read(Stream s, out int id, out byte[] payload, out bool md5Ok)
        {
            id = 0; payload = null; md5Ok = false;
            byte[] head = new byte[4];
            if (!ReadFull(s, head, 4)) return false;
            int total = BitConverter.ToInt16(head, 0);
            id = BitConverter.ToInt16(head, 2);
            if (total < 4 + 2 + 32) throw new InvalidDataException("frame too short: " + total);
            byte[] frame = new byte[total];
            Buffer.BlockCopy(head, 0, frame, 0, 4);
            if (!ReadFull(s, new Span<byte>(frame, 4, total - 4))) return false;
            int bodyLen = total - 4 - 32;
            md5Ok = Md5Hex(frame, 4 + bodyLen) == Encoding.ASCII.GetString(frame, 4 + bodyLen, 32);
            byte[] body = new byte[bodyLen];
            Buffer.BlockCopy(frame, 4, body, 0, bodyLen);
            Xor(body, bodyLen);
            payload = new byte[bodyLen - 2];
            Buffer.BlockCopy(body, 0, payload, 0, payload.Length);
            return true;
        }

        // A plain frame. The client parses only while more than 4 bytes wait, so a payload is never empty.
        public static byte[] Make(int id, byte[] payload)
        {
            if (payload.Length == 0) payload = new byte[1];
            byte[] frame = new byte[4 + payload.Length];
            BitConverter.GetBytes((short)frame.Length).CopyTo(frame, 0);
            BitConverter.GetBytes((short)id).CopyTo(frame, 2);
            payload.CopyTo(frame, 4);
            return frame;
        }

        static bool ReadFull(Stream s, byte[] buf, int len) { return ReadFull(s, new Span<byte>(buf, 0, len)); }

        static bool ReadFull(Stream s, Span<byte> buf)
        {
            int got = 0;
            while (got < buf.Length)
            {
                int n = s.Read(buf.Slice(got));
                if (n <= 0) return false;
                got += n;
            }
            return true;
        }
    }
}
