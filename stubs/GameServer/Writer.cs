// Stand-in for the game servers: builds answer payloads field by field, little-endian, as the
// client's message classes read them.
using System;
using System.IO;
using System.Text;

namespace GameServer
{
    public class Writer
    {
        readonly MemoryStream m = new MemoryStream();

        public Writer U8(int v) { m.WriteByte((byte)v); return this; }
        public Writer U16(int v) { m.Write(BitConverter.GetBytes((ushort)v)); return this; }
        public Writer I16(int v) { m.Write(BitConverter.GetBytes((short)v)); return this; }
        public Writer I32(int v) { m.Write(BitConverter.GetBytes(v)); return this; }
        public Writer U32(uint v) { m.Write(BitConverter.GetBytes(v)); return this; }
        public Writer I64(long v) { m.Write(BitConverter.GetBytes(v)); return this; }
        public Writer Zero(int n) { m.Write(new byte[n]); return this; }

        // A fixed field of chars: UTF-16 little-endian, zero-padded.
        public Writer Chars(string s, int count)
        {
            byte[] field = new byte[count * 2];
            byte[] text = Encoding.Unicode.GetBytes(s);
            Buffer.BlockCopy(text, 0, field, 0, Math.Min(text.Length, field.Length));
            m.Write(field);
            return this;
        }

        // A fixed field of bytes: ASCII, zero-padded.
        public Writer Ascii(string s, int count)
        {
            byte[] field = new byte[count];
            byte[] text = Encoding.ASCII.GetBytes(s);
            Buffer.BlockCopy(text, 0, field, 0, Math.Min(text.Length, count));
            m.Write(field);
            return this;
        }

        public Writer Bytes(byte[] b, int count)
        {
            byte[] field = new byte[count];
            Buffer.BlockCopy(b, 0, field, 0, Math.Min(b.Length, count));
            m.Write(field);
            return this;
        }

        // year, month, day, hour, minute, second (uint16 each), fraction (uint32)
        public Writer Time(DateTime t)
        {
            return U16(t.Year).U16(t.Month).U16(t.Day).U16(t.Hour).U16(t.Minute).U16(t.Second).U32(0);
        }

        public byte[] ToArray() { return m.ToArray(); }
    }
}
