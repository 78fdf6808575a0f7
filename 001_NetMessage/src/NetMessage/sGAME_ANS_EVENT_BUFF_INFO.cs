/*
 * Decodes a list whose length is set by the packet. After ack and err, a count byte tells how many
 * EVENTBUFFINFO records follow. Each record parses itself from the shared start_index, so reads
 * continue in sequence.
 */
using System;

namespace NetMessage
{
	public class sGAME_ANS_EVENT_BUFF_INFO : Interface.AsyncSocketClass
	{
		public byte ack = 0;
		public ushort err = 0;
		public byte count = 0;
		public EVENTBUFFINFO[] eventBuffInfo;
		
		public sGAME_ANS_EVENT_BUFF_INFO( Interface.AsyncSocketErrorEventHandler handler )
		{
			this.OnError += handler;
		}
		
		public void ParseByteStream( ref byte[] stream )
		{
			int start_index = 0;
			try
			{
				CONVERT_DATA.StreamToByte(ref stream, ref start_index, ref ack);
				CONVERT_DATA.StreamToUShort(ref stream, ref start_index, ref err);
				CONVERT_DATA.StreamToByte(ref stream, ref start_index, ref count);
				
				// A fresh array sized to count replaces any earlier one. A count of 0 gives an
				// empty array, and the byte caps the list at 255 entries. If a record throws, the
				// slots after it stay null.
				eventBuffInfo = new EVENTBUFFINFO[(int)count];

				for (int i = 0; i < count; ++i)
				{
					eventBuffInfo[i] = new EVENTBUFFINFO();	
					eventBuffInfo[i].ParseByteStream(ref stream, ref start_index);
				}
			}
			catch (Exception ex)
			{
				Interface.AsyncSocketErrorEventArgs e = new Interface.AsyncSocketErrorEventArgs(0 + (int)CONST_PACKITEM.PM_GAME_ANS_EVENT_BUFF_INFO, ex.ToString(), ex);
				ErrorOccured(e);
			}
		}
	}
}
