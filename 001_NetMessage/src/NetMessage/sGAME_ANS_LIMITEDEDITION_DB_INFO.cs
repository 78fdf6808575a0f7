/*
 * Decodes limited-edition item data with the same layout as the other counted answers: ack, err, a
 * count byte, then that many LIMITEDITEMDBINFO records read in sequence.
 */
using System;

namespace NetMessage
{
	public class sGAME_ANS_LIMITEDEDITION_DB_INFO : Interface.AsyncSocketClass
	{
		public byte ack = 0;
		public ushort err = 0;
		public byte count = 0;
		public LIMITEDITEMDBINFO[] limitedItemInfo;
		
		public sGAME_ANS_LIMITEDEDITION_DB_INFO( Interface.AsyncSocketErrorEventHandler handler )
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
				
				// The array is rebuilt on each parse and sized by the packet's count. After a
				// successful parse, limitedItemInfo.Length equals count.
				limitedItemInfo = new LIMITEDITEMDBINFO[(int)count];

				for (int i = 0; i < count; ++i)
				{
					limitedItemInfo[i] = new LIMITEDITEMDBINFO();	
					limitedItemInfo[i].ParseByteStream(ref stream, ref start_index);
				}
			}
			catch (Exception ex)
			{
				Interface.AsyncSocketErrorEventArgs e = new Interface.AsyncSocketErrorEventArgs(0 + (int)CONST_PACKITEM.PM_GAME_ANS_LIMITEDEDITION_DB_INFO, ex.ToString(), ex);
				ErrorOccured(e);
			}
		}
	}
}
