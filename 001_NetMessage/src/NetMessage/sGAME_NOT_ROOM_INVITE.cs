/*
 * Decodes a room invite notification: a room index, a signed channel index, a tournament index and
 * a 32-character invitor array. The constructor clears the array so it starts empty. A failed read
 * goes to ErrorOccured with code 23011.
 */
using System;
using Interface;

namespace NetMessage
{
    public class sGAME_NOT_ROOM_INVITE : AsyncSocketClass, I_PARSE_STREAM
    {
        public ushort roomIndex;
    	public sbyte  channelIndex;
      	public int Tournament_Index;
        public char[] invitor = new char[32];


    	public sGAME_NOT_ROOM_INVITE (AsyncSocketErrorEventHandler handler)
    	{
    		Array.Clear(this.invitor, 0, 32);
    		this.OnError += handler;
    	}

        public void ParseByteStream(ref byte[] stream)
        {
            int idx = 0;

            try
            {
			    CONVERT_DATA.StreamToUShort(ref stream, ref idx, ref this.roomIndex);
			    CONVERT_DATA.StreamToSByte(ref stream, ref idx, ref this.channelIndex);
			    CONVERT_DATA.StreamToInt(ref stream, ref idx, ref this.Tournament_Index);
			    // Reads exactly 32 characters into the existing invitor array, matching the length
			    // it was allocated with.
			    CONVERT_DATA.StreamToChar(ref stream, ref idx, ref this.invitor, 32);
            }
            catch (Exception ex)
            {
                AsyncSocketErrorEventArgs ex2 = new AsyncSocketErrorEventArgs(23011, ex.ToString(), ex);
                this.ErrorOccured(ex2);
            }
        } 
    }
}
