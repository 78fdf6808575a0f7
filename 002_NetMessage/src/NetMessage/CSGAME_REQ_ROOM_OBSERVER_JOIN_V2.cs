/*
 * Sends a room observer-join request that carries only roomId, and defines OBSERVERJOIN_INFO, a
 * fixed-layout record that other messages' parsers fill from a shared cursor.
 * OBSERVERJOIN_INFO.ParseByteStream reads its fields in declaration order and leaves pos just past
 * them, so the enclosing parser can read its next field straight afterwards.
 */
using System;
using System.Net.Sockets;
using Interface;

namespace NetMessage
{
    public class OBSERVERJOIN_INFO
    {
        public long hubUniqueId;
        public ushort uniqueId;
        public char[] loginId;
        public byte grade;
        public byte level;

        public OBSERVERJOIN_INFO()
        {
            // The length 23 matches the count passed to StreamToChar in ParseByteStream.
            this.loginId = new char[23];
            System.Array.Clear(this.loginId, 0, 23);

        }

        /// <summary>
        /// The read order must match the sender's layout exactly, because a mismatch here shifts
        /// every later field of the enclosing message.
        /// </summary>
        public void ParseByteStream(ref byte[] stream, ref int pos)
        {
            CONVERT_DATA.StreamToLong(ref stream, ref pos, ref this.hubUniqueId);
            CONVERT_DATA.StreamToUShort(ref stream, ref pos, ref this.uniqueId);
            CONVERT_DATA.StreamToChar(ref stream, ref pos, ref this.loginId, 23);
            CONVERT_DATA.StreamToByte(ref stream, ref pos, ref this.grade);
            CONVERT_DATA.StreamToByte(ref stream, ref pos, ref this.level);

        }
    }
    public class sGAME_REQ_ROOM_OBSERVER_JOIN_V2 : AsyncSocketClass
    {
        public short roomId;

        public sGAME_REQ_ROOM_OBSERVER_JOIN_V2(AsyncSocketErrorEventHandler handler)
        {
            base.OnError += handler;
        }
        /// <summary>
        /// After roomId is written, pos is the payload length handed to Send. A false return is
        /// turned into an exception so it reaches ErrorOccured under 21083, the same number given
        /// to Send.
        /// </summary>
        public void MakeByteStream(CClient client)
        {
            byte[] stream = new byte[10240];
            int pos = 0;
            System.Array.Clear(stream, 0, 10240);

            CONVERT_DATA.ShortToStream(ref stream, ref pos, this.roomId);

            try
            {
                bool ret = client.Send(20000, pos, 21083, stream);
                if (ret == false)
                    throw new Exception(CONVERT_DATA.STR_MAKEBYTESTREAM_ERROR);
            }
            catch (Exception ex)
            {
                AsyncSocketErrorEventArgs e = new AsyncSocketErrorEventArgs(21083, ex.ToString(), ex);
                this.ErrorOccured(e);
            }
        }


    }
}
