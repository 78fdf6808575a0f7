//////////////////////////////////////////////////////////////////////////
//
// -*- coding: iso-8859-1; tab-width: 4 -*-
//
//////////////////////////////////////////////////////////////////////////

using System;
using System.Net.Sockets;

using Interface;
namespace NetMessage
{
	/// <summary>
	/// Reply to a block-list request; errors during parsing reach the handler given to the
	/// constructor through OnError.
	/// </summary>
	public class sGAME_ANS_FRIEND_BLOCK_LIST : AsyncSocketClass
	{
		public byte ack;
		public ushort err;
		
		public int blockListCount;
		public long[] blockList;  // 50
		
		public sGAME_ANS_FRIEND_BLOCK_LIST(Interface.AsyncSocketErrorEventHandler handler) {
			// Sized to MAX_FRIEND_BLOCK_LIST_COUNT (50), the number of slots ParseByteStream
			// always reads.
			blockList = new long[SIZE_DEFINE.MAX_FRIEND_BLOCK_LIST_COUNT];
			Array.Clear(blockList, 0, SIZE_DEFINE.MAX_FRIEND_BLOCK_LIST_COUNT );
			base.OnError += handler;
		}
		
		public void ParseByteStream(ref byte[] stream ) {
			// pos is passed by ref so each read advances it; fields are read in wire order: ack,
			// err, count, then the list.
			int pos = 0;
			try {
				CONVERT_DATA.StreamToByte( ref stream, ref pos, ref ack );
				CONVERT_DATA.StreamToUShort( ref stream, ref pos, ref err );
				
				CONVERT_DATA.StreamToInt( ref stream, ref pos, ref blockListCount );
				
				// All 50 slots are read whatever blockListCount holds, so the stream must carry
				// the full array.
				for( int i = 0; i < SIZE_DEFINE.MAX_FRIEND_BLOCK_LIST_COUNT; ++i )
					CONVERT_DATA.StreamToLong( ref stream, ref pos, ref blockList[i] );
			} catch(Exception e) {
				// A short or bad stream lands here; fields read before the failure keep their new
				// values, and the error is raised with code 22357.
				AsyncSocketErrorEventArgs args = new AsyncSocketErrorEventArgs(22357, e.ToString(), e);
				this.ErrorOccured(args);
			}		
		}
	}
	
	public class sGAME_REQ_DEL_FROM_FRIEND_BLOCK_LIST : AsyncSocketClass
	{
		public long friendUid;
		
		public sGAME_REQ_DEL_FROM_FRIEND_BLOCK_LIST(Interface.AsyncSocketErrorEventHandler handler) {
			base.OnError += handler;
		}
		
		public void MakeByteStream( Interface.CClient client ) {
			// The buffer is MAX_PACKET_SIZE (10240) bytes; pos after writing is the byte count
			// passed to Send.
			byte[] stream = new byte [SIZE_DEFINE.MAX_PACKET_SIZE];
			int pos = 0;
			Array.Clear(stream, 0, SIZE_DEFINE.MAX_PACKET_SIZE);
			
			try	{
				CONVERT_DATA.LongToStream( ref stream, ref pos, this.friendUid );
				
				// A false return from Send is turned into an exception so the same catch raises
				// OnError with code 21342.
				if(client.Send(20000, pos, 21342, stream) == false) {
					throw (new Exception(CONVERT_DATA.STR_MAKEBYTESTREAM_ERROR));
				}
				
			}
			catch(Exception e) {
				AsyncSocketErrorEventArgs args = new AsyncSocketErrorEventArgs(21342, e.ToString(), e);
				base.ErrorOccured(args);
			}
		}
	}
	
	public class sGAME_ANS_DEL_FROM_FRIEND_BLOCK_LIST : AsyncSocketClass
	{
		public byte ack;
		public ushort err;
		
		public long friendUid;
		
		public sGAME_ANS_DEL_FROM_FRIEND_BLOCK_LIST(Interface.AsyncSocketErrorEventHandler handler) {
			base.OnError += handler;
		}
		
		public void ParseByteStream(ref byte[] stream ) {
			int pos = 0;
			try	{
				CONVERT_DATA.StreamToLong( ref stream, ref pos, ref this.friendUid );
			}
			catch(Exception e) {
				AsyncSocketErrorEventArgs args = new AsyncSocketErrorEventArgs(22358, e.ToString(), e);
				base.ErrorOccured(args);
			}
		}
	}
	
}
