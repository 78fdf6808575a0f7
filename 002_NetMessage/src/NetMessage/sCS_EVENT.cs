/*
 * Builds and parses the game-server messages for a keepalive ping and for level rewards. Request
 * classes write their fields into a fresh buffer and hand it to CClient.Send with a protocol id.
 * Answer and notification classes read fields back from a received byte array in a fixed order.
 * Every class subscribes the handler passed to its constructor to OnError. Any exception,
 * including a false return from Send, is caught and passed to ErrorOccured with a message-specific
 * error code instead of reaching the caller. The level-reward answers and the notification end the
 * same way: a bool flag, then MaximumRewardGaingCondition LEVEL_REWARD_INFO records read with one
 * shared position.
 */
using System;
using Interface;

namespace NetMessage {
	
	public  class sGAME_REQ_KEEPALIVE_ROUNDING  : AsyncSocketClass {
		public sGAME_REQ_KEEPALIVE_ROUNDING(AsyncSocketErrorEventHandler handler) {
			OnError += handler;

		}
		
		/// <summary>
		/// Sends a request with no payload. pos stays 0, so the zero-filled buffer is passed with a
		/// length of 0 and only the protocol id identifies the message.
		/// </summary>
		public void MakeByteStream(CClient client)
		{
			Byte[] bStream=new Byte[SOCKET_BUF_SIZE.DEFAULT_STREAM_BUFF];
			int pos=0;
			System.Array.Clear(bStream, 0, SOCKET_BUF_SIZE.DEFAULT_STREAM_BUFF );
			try 
			{
				// A false return from Send is turned into an exception so the catch below reports
				// it through ErrorOccured, the same way as any other failure.
				if(false==client.Send((int)eSERVER_TYPE.SERVER_GAME,(int)pos, (short)PROTOCOL.GAME_REQ_KEEPALIVE_ROUNDING, bStream))
					throw new Exception(CONVERT_DATA.STR_MAKEBYTESTREAM_ERROR);
			}
			catch(Exception e) 
			{
				AsyncSocketErrorEventArgs arg = new AsyncSocketErrorEventArgs((int)GameErrOffset.KEEPALIVE_INGAME_REQ,e.ToString(),(Exception)e);
				ErrorOccured(arg);

			}	
			
		}
		
	}	
	
	
	/// <summary>
	/// One reward entry. It has no error handling of its own, so an exception while reading it
	/// propagates to the owning message's catch.
	/// </summary>
	public class LEVEL_REWARD_INFO{
		public int rewardType;
		public int recvReward;
		public LEVEL_REWARD_INFO(){}
		
		/// <summary>
		/// Reads two ints starting at the caller's pos and leaves pos just after them, so the
		/// caller can read consecutive records from one stream.
		/// </summary>
		public void ParseByteStream(ref Byte[] stream, ref int pos)
		{
			
			CONVERT_DATA.StreamToInt(ref stream, ref pos, ref rewardType);			
			CONVERT_DATA.StreamToInt(ref stream, ref pos, ref recvReward);
		}	
	}	
	public class sGAME_NOT_LEVEL_REWARD_INFO : AsyncSocketClass{
		public bool newReward;
		/// <summary>
		/// ParseByteStream fills these entries in place, so every slot is created in the
		/// constructor; a null slot would throw inside the parse loop.
		/// </summary>
		public LEVEL_REWARD_INFO [] levelRewardInfo = new LEVEL_REWARD_INFO[NetConfig.LevelReward.MaximumRewardGaingCondition];
		public sGAME_NOT_LEVEL_REWARD_INFO(AsyncSocketErrorEventHandler handler) {
			OnError += handler;
			
			for(int i=0;i<NetConfig.LevelReward.MaximumRewardGaingCondition;++i)
			{
				levelRewardInfo[i]=new LEVEL_REWARD_INFO();
			}
		}
		/// <summary>
		/// Parsing starts at offset 0 of the payload: the bool comes first, then each record in
		/// slot order, all advancing the same pos. If the stream ends early, the exception is
		/// reported. Fields already read keep their new values and the rest keep their old ones.
		/// </summary>
		public void ParseByteStream(ref byte[] stream)
		{
			int pos=0;
			try {			
				CONVERT_DATA.StreamToBool(ref stream, ref pos, ref newReward);
				for(int i=0;i<NetConfig.LevelReward.MaximumRewardGaingCondition;++i)
				{
					levelRewardInfo[i].ParseByteStream(ref stream,ref pos);
				}
				
			} catch (System.Exception e) {
				AsyncSocketErrorEventArgs arg=new AsyncSocketErrorEventArgs((int)GameErrOffset.GAME_NOT_LEVEL_REWARD_INFO, e.ToString(), (Exception)e);
				ErrorOccured(arg);
			}
		}	
	}//sGAME_NOT_LEVEL_REWARD_INFO	
	
	
	public  class sGAME_REQ_LEVEL_REWARD_INFO : AsyncSocketClass {
		public sGAME_REQ_LEVEL_REWARD_INFO(AsyncSocketErrorEventHandler handler) {
			OnError += handler;

		}
		
		public void MakeByteStream(CClient client)
		{
			Byte[] bStream=new Byte[SOCKET_BUF_SIZE.DEFAULT_STREAM_BUFF];
			int pos=0;
			System.Array.Clear(bStream, 0, SOCKET_BUF_SIZE.DEFAULT_STREAM_BUFF );
			try 
			{
				if(false==client.Send((int)eSERVER_TYPE.SERVER_GAME,(int)pos, (short)PROTOCOL.GAME_REQ_LEVEL_REWARD_INFO, bStream))
					throw new Exception(CONVERT_DATA.STR_MAKEBYTESTREAM_ERROR);
			}
			catch(Exception e) 
			{
				AsyncSocketErrorEventArgs arg = new AsyncSocketErrorEventArgs((int)GameErrOffset.LEVEL_REWARD_REQ,e.ToString(),(Exception)e);
				ErrorOccured(arg);

			}	
			
		}
		
	}
	
	public class sGAME_ANS_LEVEL_REWARD_INFO : AsyncSocketClass{
		public byte ack;				
		public ushort err;
		public bool newReward;
		public LEVEL_REWARD_INFO [] levelRewardInfo = new LEVEL_REWARD_INFO[NetConfig.LevelReward.MaximumRewardGaingCondition];
		public sGAME_ANS_LEVEL_REWARD_INFO(AsyncSocketErrorEventHandler handler) {
			OnError += handler;
			for(int i=0;i<NetConfig.LevelReward.MaximumRewardGaingCondition;++i)
			{
				levelRewardInfo[i]=new LEVEL_REWARD_INFO();
			}
		}
		public void ParseByteStream(ref byte[] stream)
		{
			int pos=0;
			try {
				// Answers begin with ack and err. The reward flag and records follow at the offset
				// these leave, in the same layout the notification uses.
				CONVERT_DATA.StreamToByte(ref stream, ref pos, ref ack); 
				CONVERT_DATA.StreamToUShort(ref stream, ref pos, ref err);
				
				CONVERT_DATA.StreamToBool(ref stream, ref pos, ref newReward);
				for(int i=0;i<NetConfig.LevelReward.MaximumRewardGaingCondition;++i)
				{
					levelRewardInfo[i].ParseByteStream(ref stream,ref pos);
				}
				
			} catch (System.Exception e) {
				AsyncSocketErrorEventArgs arg=new AsyncSocketErrorEventArgs((int)GameErrOffset.LEVEL_REWARD_ANS, e.ToString(), (Exception)e);
				ErrorOccured(arg);
			}
		}	
	}	
	
	
	public  class sGAME_REQ_LEVEL_REWARD_GAIN : AsyncSocketClass {
		public int rewardType;
		public int rewardIndex;
		public sGAME_REQ_LEVEL_REWARD_GAIN(AsyncSocketErrorEventHandler handler) {
			OnError += handler;

		}
		
		public void MakeByteStream(CClient client)
		{
			Byte[] bStream=new Byte[SOCKET_BUF_SIZE.DEFAULT_STREAM_BUFF];
			int pos=0;
			System.Array.Clear(bStream, 0, SOCKET_BUF_SIZE.DEFAULT_STREAM_BUFF );
			try 
			{
				// The payload is rewardType then rewardIndex. After both writes pos equals their
				// combined size (8 if each int takes four bytes), and that is the length given to
				// Send.
				CONVERT_DATA.IntToStream(ref bStream, ref pos, rewardType); 
				CONVERT_DATA.IntToStream(ref bStream, ref pos, rewardIndex); 
				if(false==client.Send((int)eSERVER_TYPE.SERVER_GAME,(int)pos, (short)PROTOCOL.GAME_REQ_LEVEL_REWARD_GAIN, bStream))
					throw new Exception(CONVERT_DATA.STR_MAKEBYTESTREAM_ERROR);
			}
			catch(Exception e) 
			{
				AsyncSocketErrorEventArgs arg = new AsyncSocketErrorEventArgs((int)GameErrOffset.LEVEL_REWARD_GAIN_REQ,e.ToString(),(Exception)e);
				ErrorOccured(arg);

			}	
			
		}
		
	}
	
	
	public class sGAME_ANS_LEVEL_REWARD_GAIN : AsyncSocketClass{
		public byte ack;				
		public ushort err;
		public bool newReward;
		public LEVEL_REWARD_INFO [] levelRewardInfo = new LEVEL_REWARD_INFO[NetConfig.LevelReward.MaximumRewardGaingCondition];
		public sGAME_ANS_LEVEL_REWARD_GAIN(AsyncSocketErrorEventHandler handler) {
			OnError += handler;
			for(int i=0;i<NetConfig.LevelReward.MaximumRewardGaingCondition;++i)
			{
				levelRewardInfo[i]=new LEVEL_REWARD_INFO();
			}
		}
		public void ParseByteStream(ref byte[] stream)
		{
			int pos=0;
			try {
				CONVERT_DATA.StreamToByte(ref stream, ref pos, ref ack); 
				CONVERT_DATA.StreamToUShort(ref stream, ref pos, ref err);
				
				CONVERT_DATA.StreamToBool(ref stream, ref pos, ref newReward);
				for(int i=0;i<NetConfig.LevelReward.MaximumRewardGaingCondition;++i)
				{
					levelRewardInfo[i].ParseByteStream(ref stream,ref pos);
				}
			} catch(System.Exception e) {
				AsyncSocketErrorEventArgs arg=new AsyncSocketErrorEventArgs((int)GameErrOffset.LEVEL_REWARD_GAIN_ANS, e.ToString(), (Exception)e);
				ErrorOccured(arg);
			}
		}	
	}	
}
