/*
 * Defines game-server messages for room play: an invite notification, an observer kick-out notice,
 * leaving a room mid-game, and a friend-count reward exchange. Request classes write any fields
 * into a fresh buffer and pass it to CClient.Send with the byte count and protocol id. Receiving
 * classes read a byte array from offset 0 in a fixed field order. Several receiving classes
 * implement I_PARSE_STREAM, so they can be parsed through that interface. Every class reports
 * exceptions, including a failed Send, through ErrorOccured to the handler given to its
 * constructor.
 */
using System;
using Interface;

namespace NetMessage
{
	public class sGAME_NOT_FRIENDLY_ROOM_INVITE : AsyncSocketClass, I_PARSE_STREAM{
		public ushort roomIndex;
		public sbyte channelIndex;
		public int Tournament_Index;
		/// <summary>
		/// Fixed-size name buffer of MAX_CHARNAME+1 chars. It is cleared in the constructor, so a
		/// message that has never been parsed holds only zero chars.
		/// </summary>
		public char[] invitor = new char[NAME_SIZE.MAX_CHARNAME+1];
		public bool observerType;
		public char[] inviteText = new char[NAME_SIZE.MAX_CHARNAME+1];
		public sGAME_NOT_FRIENDLY_ROOM_INVITE(AsyncSocketErrorEventHandler handler) {
			System.Array.Clear(invitor,0,NAME_SIZE.MAX_CHARNAME+1);
			System.Array.Clear(inviteText,0,NAME_SIZE.MAX_CHARNAME+1);
			observerType=false;
			OnError += handler;
		}
		/// <summary>
		/// The field order is roomIndex, channelIndex, Tournament_Index, invitor, observerType,
		/// inviteText. Both char arrays are read with the full MAX_CHARNAME+1 length, so each later
		/// field sits at a fixed offset whatever text was sent. A short stream throws and is
		/// reported with this class's code, leaving the later fields unchanged.
		/// </summary>
		public void ParseByteStream(ref byte[] stream)
		{
			int pos=0;
			try {
				CONVERT_DATA.StreamToUShort(ref stream, ref pos, ref roomIndex);
				CONVERT_DATA.StreamToSByte(ref stream,ref pos,ref channelIndex);
				CONVERT_DATA.StreamToInt(ref stream, ref pos, ref Tournament_Index);
				CONVERT_DATA.StreamToChar(ref stream, ref pos, ref invitor, NAME_SIZE.MAX_CHARNAME+1);
				CONVERT_DATA.StreamToBool(ref stream, ref pos, ref observerType);
				CONVERT_DATA.StreamToChar(ref stream, ref pos, ref inviteText, NAME_SIZE.MAX_CHARNAME+1);
			} catch (System.Exception e) {
				AsyncSocketErrorEventArgs arg=new AsyncSocketErrorEventArgs(23240, e.ToString(), (Exception)e);
				ErrorOccured(arg);
			}
		}
	}
	public class sGAME_NOT_ROOM_KICKOUT_OBSERVER : AsyncSocketClass, I_PARSE_STREAM {
		public byte cause;
		public sGAME_NOT_ROOM_KICKOUT_OBSERVER(AsyncSocketErrorEventHandler handler) {
			OnError += handler;
		}
		public void ParseByteStream(ref byte[] stream)
		{
			int pos=0;
			try {
				CONVERT_DATA.StreamToByte(ref stream, ref pos, ref cause);
			} catch (System.Exception e) {
				AsyncSocketErrorEventArgs arg=new AsyncSocketErrorEventArgs((int)GameErrOffset.MP_NOT_OBSERVER_KICK_OUT, e.ToString(), (Exception)e);
				ErrorOccured(arg);
			}
		}
	}
	public  class sGAME_REQ_ROOM_LEAVE_DURING_GAME  : AsyncSocketClass {
		public sGAME_REQ_ROOM_LEAVE_DURING_GAME(AsyncSocketErrorEventHandler handler) {
			OnError += handler;

		}
		
		public void MakeByteStream(CClient client)
		{
			Byte[] bStream=new Byte[SOCKET_BUF_SIZE.DEFAULT_STREAM_BUFF];
			int pos=0;
			System.Array.Clear(bStream, 0, SOCKET_BUF_SIZE.DEFAULT_STREAM_BUFF );
			try 
			{
				// There is no payload, so pos is 0 when it is passed as the length.
				if(false==client.Send((int)eSERVER_TYPE.SERVER_GAME,(int)pos, (short)PROTOCOL.GAME_REQ_ROOM_LEAVE_DURING_GAME, bStream))
					throw new Exception(CONVERT_DATA.STR_MAKEBYTESTREAM_ERROR);
			}
			catch(System.Exception e)
			{
				AsyncSocketErrorEventArgs arg = new AsyncSocketErrorEventArgs(22529,e.ToString(),(Exception)e);
				ErrorOccured(arg);
			}
		}
	}
	
	public class sGAME_ANS_ROOM_LEAVE_DURING_GAME : AsyncSocketClass, I_PARSE_STREAM {
		public byte ack;				
		public ushort err;
		public byte loungeNo;
		public sGAME_ANS_ROOM_LEAVE_DURING_GAME(AsyncSocketErrorEventHandler handler) {
			OnError += handler;
		}
		public void ParseByteStream(ref byte[] stream)
		{
			int pos=0;
			try {
				// Only ack and err are read from the stream; no other field of this class is set
				// by this parse.
				CONVERT_DATA.StreamToByte(ref stream, ref pos, ref ack); 
				CONVERT_DATA.StreamToUShort(ref stream, ref pos, ref err);
			} catch (System.Exception e) {
				AsyncSocketErrorEventArgs arg=new AsyncSocketErrorEventArgs((int)GameErrOffset.MP_ANS_ROOM_LEAVE_DURING_GAME, e.ToString(), (Exception)e);
				ErrorOccured(arg);
			}
		}	
	}//sGAME_ANS_ROOM_LEAVE_DURING_GAME

	public  class sGAME_REQ_FACEBOOK_FRIEND_REWARD  : AsyncSocketClass {
		public int facebookFriendCount;
		public sGAME_REQ_FACEBOOK_FRIEND_REWARD(AsyncSocketErrorEventHandler handler) {
			OnError += handler;

		}
		
		public void MakeByteStream(CClient client)
		{
			Byte[] bStream=new Byte[SOCKET_BUF_SIZE.DEFAULT_STREAM_BUFF];
			int pos=0;
			System.Array.Clear(bStream, 0, SOCKET_BUF_SIZE.DEFAULT_STREAM_BUFF );
			try 
			{
				// The friend count is the only payload field, so pos after this write is the size
				// of one int, and that is the length Send receives.
				CONVERT_DATA.IntToStream(ref bStream, ref pos, facebookFriendCount);
				if(false==client.Send((int)eSERVER_TYPE.SERVER_GAME,(int)pos, (short)PROTOCOL.GAME_REQ_FACEBOOK_FRIEND_REWARD, bStream))
					throw new Exception(CONVERT_DATA.STR_MAKEBYTESTREAM_ERROR);
			}
			catch(System.Exception e)
			{
				AsyncSocketErrorEventArgs arg = new AsyncSocketErrorEventArgs((int)GameErrOffset.FACEBOOK_FRIEND_REWARD_INFO_REQ,e.ToString(),(Exception)e);
				ErrorOccured(arg);
			}
		}
	}
	
	public class sGAME_ANS_FACEBOOK_FRIEND_REWARD : AsyncSocketClass{
		public byte ack;				
		public ushort err;
		/// <summary>
		/// Holds one state byte per stage, MaxStageToLimit long. It is cleared in the constructor
		/// so unparsed stages read as 0.
		/// </summary>
		public byte [] facebookRewardState=new byte[NetConfig.FaceBook.MaxStageToLimit];
		public sGAME_ANS_FACEBOOK_FRIEND_REWARD(AsyncSocketErrorEventHandler handler) {
			System.Array.Clear(facebookRewardState,0,NetConfig.FaceBook.MaxStageToLimit);
			OnError += handler;
		}
		public void ParseByteStream(ref byte[] stream)
		{
			int pos=0;
			try {
				CONVERT_DATA.StreamToByte(ref stream, ref pos, ref ack); 
				CONVERT_DATA.StreamToUShort(ref stream, ref pos, ref err);
				// Reads exactly MaxStageToLimit bytes after ack and err, filling stages in index
				// order. A shorter stream throws partway through, and the stages already read keep
				// their new values.
				for(int i=0;i<NetConfig.FaceBook.MaxStageToLimit;++i)
				{
					CONVERT_DATA.StreamToByte(ref stream, ref pos, ref facebookRewardState[i]);
				}
			} catch (System.Exception e) {
				AsyncSocketErrorEventArgs arg=new AsyncSocketErrorEventArgs((int)GameErrOffset.FACEBOOK_FRIEND_REWARD_INFO_ANS, e.ToString(), (Exception)e);
				ErrorOccured(arg);
			}
		}	
	}
}
