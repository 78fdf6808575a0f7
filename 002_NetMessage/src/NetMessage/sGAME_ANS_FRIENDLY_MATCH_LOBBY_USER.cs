/*
 * Parses the reply to a friendly-match lobby user request: ack, err, a user count and a fixed
 * block of 40 user records. The constructor allocates all 40 _DATA objects once. Each
 * ParseByteStream call then overwrites them in place, reading from a cursor that starts at 0 and
 * is passed through every record.
 */
using System;
using System.Net.Sockets;
using Interface;

namespace NetMessage
{
    public class sGAME_ANS_FRIENDLY_MATCH_LOBBY_USER : AsyncSocketClass
    {
        public class _DATA
        {
            public long hubUid;
            public char[] loginId;
            public byte grade;
            public byte level;

            public _DATA()
            {
                this.loginId = new char[23];
                System.Array.Clear(this.loginId, 0, 23);
            }

            /// <summary>
            /// Advances the caller's pos, so each of the 40 records starts where the previous one
            /// ended.
            /// </summary>
            public void ParseByteStream(ref byte[] stream, ref int pos)
            {
                CONVERT_DATA.StreamToLong(ref stream, ref pos, ref this.hubUid);
                CONVERT_DATA.StreamToChar(ref stream, ref pos, ref this.loginId, 23);
                CONVERT_DATA.StreamToByte(ref stream, ref pos, ref this.grade);
                CONVERT_DATA.StreamToByte(ref stream, ref pos, ref this.level);
            }
        }
        public byte ack;
        public ushort err;
        public byte userCount;
        public _DATA[] userList;

        public sGAME_ANS_FRIENDLY_MATCH_LOBBY_USER(AsyncSocketErrorEventHandler handler)
        {
            base.OnError += handler;
            this.userList = new _DATA[40];
            for (int i = 0; i < 40; i++)
            {
                this.userList[i] = new _DATA();
            }
        }
        public void ParseByteStream(ref byte[] stream)
        {
            int pos = 0;

            try
            {
                CONVERT_DATA.StreamToByte(ref stream, ref pos, ref this.ack);
                CONVERT_DATA.StreamToUShort(ref stream, ref pos, ref this.err);
                CONVERT_DATA.StreamToByte(ref stream, ref pos, ref this.userCount);
                // All 40 slots are read whatever userCount holds, so the block has a fixed size.
                // Slots at or beyond userCount still receive whatever the sender placed there.
                for (int i = 0; i < 40; i++)
                {
                    this.userList[i].ParseByteStream(ref stream, ref pos);
                }
            }
            catch (Exception ex)
            {
                AsyncSocketErrorEventArgs e = new AsyncSocketErrorEventArgs(22515, ex.ToString(), ex);
                this.ErrorOccured(e);
            }
        }
    }
}
