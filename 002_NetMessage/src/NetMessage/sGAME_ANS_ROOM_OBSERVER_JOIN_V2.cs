/*
 * Parses the reply to an observer joining a room: status, room info, the observer's own record, a
 * player count, ten join records, a creation timestamp and two trailing bytes. The nested objects
 * are created once in the constructor, and each ParseByteStream call refills them in place. The
 * same pos is passed through every nested parser, so each one starts where the previous one
 * stopped.
 */
using System;
using System.Net.Sockets;
using Interface;

namespace NetMessage
{
    public class sGAME_ANS_ROOM_OBSERVER_JOIN_V2 : AsyncSocketClass
    {
        public byte ack;
        public ushort err;
        public ROOM_INFO_V2 roomInfo;
        public OBSERVERJOIN_INFO myObserverInfo;
        public byte playerCount;
        public JOIN_INFO[] joinInfo;
        public DBTIMESTAMP gameCreateTime;
        public byte matchingStartId;
        public byte matchScale;

        public sGAME_ANS_ROOM_OBSERVER_JOIN_V2(AsyncSocketErrorEventHandler handler)
        {
            this.roomInfo = new ROOM_INFO_V2();
            this.myObserverInfo = new OBSERVERJOIN_INFO();
            this.joinInfo = new JOIN_INFO[10];
            for (int i = 0; i < 10; i++)
            {
                this.joinInfo[i] = new JOIN_INFO();
            }
            this.gameCreateTime = new DBTIMESTAMP();
            base.OnError += handler;
        }
        public void ParseByteStream(ref byte[] stream)
        {
            int pos = 0;

            try
            {
                CONVERT_DATA.StreamToByte(ref stream, ref pos, ref this.ack);
                CONVERT_DATA.StreamToUShort(ref stream, ref pos, ref this.err);
                this.roomInfo.ParseByteStream(ref stream, ref pos);
                this.myObserverInfo.ParseByteStream(ref stream, ref pos);
                CONVERT_DATA.StreamToByte(ref stream, ref pos, ref this.playerCount);
                // Ten JOIN_INFO records are always read, whatever playerCount holds, so
                // matchingStartId and matchScale always come after the full fixed block.
                for (int i = 0; i < 10; i++)
                {
                    this.joinInfo[i].ParseByteStream(ref stream, ref pos);
                }
                this.gameCreateTime.ParseByteStream(ref stream, ref pos);
                CONVERT_DATA.StreamToByte(ref stream, ref pos, ref this.matchingStartId);
                CONVERT_DATA.StreamToByte(ref stream, ref pos, ref this.matchScale);
            }
            catch (Exception ex)
            {
                AsyncSocketErrorEventArgs e = new AsyncSocketErrorEventArgs(22089, ex.ToString(), ex);
                this.ErrorOccured(e);
            }
        }
    }
}
