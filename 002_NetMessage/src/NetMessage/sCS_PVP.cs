/*
 * Defines the PvP exchanges with the game server: a match info request and a play result request,
 * neither carrying a payload, plus their answers. Requests pass a zero-length buffer to
 * CClient.Send with their protocol id. Answers read ack and err, then fixed numeric fields from
 * offset 0, using a shared pos. Any exception, including a false Send, is reported through
 * ErrorOccured with the message's code to the handler given in the constructor.
 */
using System;
using Interface;

namespace NetMessage {
	public  class sGAME_REQ_PVP_MATCH_INFO : AsyncSocketClass {
		public sGAME_REQ_PVP_MATCH_INFO(AsyncSocketErrorEventHandler handler) {
			OnError += handler;

		}
		
		public void MakeByteStream(CClient client)
		{
			Byte[] bStream=new Byte[SOCKET_BUF_SIZE.DEFAULT_STREAM_BUFF];
			int pos=0;
			System.Array.Clear(bStream, 0, SOCKET_BUF_SIZE.DEFAULT_STREAM_BUFF );
			try 
			{
				// pos is still 0 here, so the message carries only its protocol id.
				if(false==client.Send((int)eSERVER_TYPE.SERVER_GAME,(int)pos, (short)PROTOCOL.GAME_REQ_PVP_MATCH_INFO, bStream))
					throw new Exception(CONVERT_DATA.STR_MAKEBYTESTREAM_ERROR);
			}
			catch(System.Exception e)
			{
				AsyncSocketErrorEventArgs arg = new AsyncSocketErrorEventArgs((int)GameErrOffset.REQ_PVP_MATCH_INFO,e.ToString(),(Exception)e);
				ErrorOccured(arg);
			}
		}
	}
	
	public class sGAME_ANS_PVP_MATCH_INFO : AsyncSocketClass{
		public byte ack;				
		public ushort err;
		public int lastRewardKey;
		public int winRewardCount;
		public int ladderPoint;
		public ushort playCount;
		public ushort winCount;
		public sGAME_ANS_PVP_MATCH_INFO(AsyncSocketErrorEventHandler handler) {
			OnError += handler;
		}
		/// <summary>
		/// After ack and err, the fields come as three ints then two ushorts. On a short stream,
		/// fields read before the failure keep their new values and the rest keep their previous
		/// ones.
		/// </summary>
		public void ParseByteStream(ref byte[] stream)
		{
			int pos=0;
			try {
				CONVERT_DATA.StreamToByte(ref stream, ref pos, ref ack); 
				CONVERT_DATA.StreamToUShort(ref stream, ref pos, ref err);
				CONVERT_DATA.StreamToInt(ref stream, ref pos, ref lastRewardKey); 
				CONVERT_DATA.StreamToInt(ref stream, ref pos, ref winRewardCount);
				CONVERT_DATA.StreamToInt(ref stream, ref pos, ref ladderPoint); 
				CONVERT_DATA.StreamToUShort(ref stream, ref pos, ref playCount);
				CONVERT_DATA.StreamToUShort(ref stream, ref pos, ref winCount);
			} catch (System.Exception e) {
				AsyncSocketErrorEventArgs arg=new AsyncSocketErrorEventArgs((int)GameErrOffset.ANS_PVP_MATCH_INFO, e.ToString(), (Exception)e);
				ErrorOccured(arg);
			}
		}	
	}	
	
	public  class sGAME_REQ_PVP_PLAY_RESULT : AsyncSocketClass {
		public sGAME_REQ_PVP_PLAY_RESULT(AsyncSocketErrorEventHandler handler) {
			OnError += handler;
		}
		
		public void MakeByteStream(CClient client)
		{
			Byte[] bStream=new Byte[SOCKET_BUF_SIZE.DEFAULT_STREAM_BUFF];
			int pos=0;
			System.Array.Clear(bStream, 0, SOCKET_BUF_SIZE.DEFAULT_STREAM_BUFF );
			try 
			{
				// A false return is converted into an exception so this catch reports it like any
				// other error.
				if(false==client.Send((int)eSERVER_TYPE.SERVER_GAME,(int)pos, (short)PROTOCOL.GAME_REQ_PVP_PLAY_RESULT, bStream))
					throw new Exception(CONVERT_DATA.STR_MAKEBYTESTREAM_ERROR);
			}
			catch(System.Exception e)
			{
				AsyncSocketErrorEventArgs arg = new AsyncSocketErrorEventArgs((int)GameErrOffset.REQ_PVP_PLAY_RESULT,e.ToString(),(Exception)e);
				ErrorOccured(arg);
			}
		}
	}
	
	public class sGAME_ANS_PVP_PLAY_RESULT : AsyncSocketClass{
		public byte ack;				
		public ushort err;
		public int ladderPoint;
		public int beforePlayLadderPoint;
		public byte beforePlayReward;
		public sGAME_ANS_PVP_PLAY_RESULT(AsyncSocketErrorEventHandler handler) {
			OnError += handler;
		}
		/// <summary>
		/// After the ack and err header, reads ladderPoint and beforePlayLadderPoint as two ints
		/// and beforePlayReward as one byte.
		/// </summary>
		public void ParseByteStream(ref byte[] stream)
		{
			int pos=0;
			try {
				CONVERT_DATA.StreamToByte(ref stream, ref pos, ref ack); 
				CONVERT_DATA.StreamToUShort(ref stream, ref pos, ref err);
				CONVERT_DATA.StreamToInt(ref stream, ref pos, ref ladderPoint);
				CONVERT_DATA.StreamToInt(ref stream, ref pos, ref beforePlayLadderPoint);
				CONVERT_DATA.StreamToByte(ref stream, ref pos, ref beforePlayReward); 
			} catch (System.Exception e) {
				AsyncSocketErrorEventArgs arg=new AsyncSocketErrorEventArgs((int)GameErrOffset.ANS_PVP_PLAY_RESULT, e.ToString(), (Exception)e);
				ErrorOccured(arg);
			}
		}	
	}	
}
