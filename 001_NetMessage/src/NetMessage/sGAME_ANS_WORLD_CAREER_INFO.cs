/*
 * Decodes the world career info reply: ack and err, a WORLD_CAREER_INFO block that parses itself
 * from the shared index, then randValue and beforeworldPoint. The nested block is created once in
 * the constructor and refilled on each parse. Failures are caught and passed to ErrorOccured.
 */
using System;

namespace NetMessage
{
    /// <summary>
    /// The player's world career with the random value that picks the stage groups.
    /// </summary>
    public class sGAME_ANS_WORLD_CAREER_INFO : Interface.AsyncSocketClass
    {
        public byte ack;
        public ushort err;
        public WORLD_CAREER_INFO worldCareerInfo;
        public int randValue;
        public int beforeworldPoint;

        public sGAME_ANS_WORLD_CAREER_INFO(Interface.AsyncSocketErrorEventHandler handler)
        {
            // Created here because ParseByteStream fills this object in place instead of replacing
            // it.
            worldCareerInfo = new WORLD_CAREER_INFO();
            this.OnError += handler;
        }

        public void ParseByteStream(ref byte[] stream)
        {
            int start_index = 0;
            try
            {
                CONVERT_DATA.StreamToByte(ref stream, ref start_index, ref ack);
                CONVERT_DATA.StreamToUShort(ref stream, ref start_index, ref err);
                // The nested parse moves start_index past the whole block, so the two ints below
                // are read from where it stops.
                worldCareerInfo.ParseByteStream(ref stream, ref start_index);
                CONVERT_DATA.StreamToInt(ref stream, ref start_index, ref randValue);
                CONVERT_DATA.StreamToInt(ref stream, ref start_index, ref beforeworldPoint);
            }
            catch (Exception ex)
            {
                Interface.AsyncSocketErrorEventArgs e = new Interface.AsyncSocketErrorEventArgs(22456, ex.ToString(), ex);
                ErrorOccured(e);
            }
        }
    }
}
