/*
 * Defines the game-server mission messages: fetching mission info, claiming a mission reward,
 * claiming the free reward, fetching mission status, and a server push when a mission completes.
 * Each request class writes its fields in order into a fresh zero-filled buffer and passes the
 * bytes written to CClient.Send with its protocol id. Each answer reads ack and err first, then
 * its own fields from offset 0, advancing one pos through the nested DBTIMESTAMP and MISSION_INFO
 * parsers. Any exception, including a false Send, is caught and reported through ErrorOccured with
 * the message's own code. Callers learn of failures only through the handler given to the
 * constructor.
 */
using System;
using Interface;

namespace NetMessage {
	public  class sGAME_REQ_MISSION_INFO : AsyncSocketClass {
		public sGAME_REQ_MISSION_INFO(AsyncSocketErrorEventHandler handler) {
			OnError += handler;

		}
		public void MakeByteStream(CClient client)
		{
			Byte[] bStream=new Byte[SOCKET_BUF_SIZE.DEFAULT_STREAM_BUFF];
			int pos=0;
			System.Array.Clear(bStream, 0, SOCKET_BUF_SIZE.DEFAULT_STREAM_BUFF );
			try 
			{
				if(false==client.Send((int)eSERVER_TYPE.SERVER_GAME,(int)pos, (short)PROTOCOL.GAME_REQ_MISSION_INFO, bStream))
					throw new Exception(CONVERT_DATA.STR_MAKEBYTESTREAM_ERROR);
			}
			catch(Exception e) 
			{
				AsyncSocketErrorEventArgs arg = new AsyncSocketErrorEventArgs((int)GameErrOffset.MISSION_INFO_REQ,e.ToString(),(Exception)e);
				ErrorOccured(arg);
			}	
		}
	}

	public class sGAME_ANS_MISSION_INFO : AsyncSocketClass{
		public byte ack;				
		public ushort err;
		/// <summary>
		/// The nested values are created up front because ParseByteStream fills them in place,
		/// reading from the caller's pos.
		/// </summary>
		public DBTIMESTAMP freeRewardRecvDate=new DBTIMESTAMP();
		public MISSION_INFO comebackMission=new MISSION_INFO();
		public byte dailyMissionCount;
		/// <summary>
		/// Every slot is created in the constructor so the parse loop never meets a null entry.
		/// </summary>
		public MISSION_INFO [] dailyMission=new MISSION_INFO[MissionConfig.MaximumDailyMissionSlot];
		public sGAME_ANS_MISSION_INFO(AsyncSocketErrorEventHandler handler) 
		{
			int i=0;
			for(;i<MissionConfig.MaximumDailyMissionSlot;++i)
			{
				dailyMission[i]=new MISSION_INFO();	
			}	
			OnError += handler;
		}
		public void ParseByteStream(ref byte[] stream)
		{
			int pos=0;
			try {
				CONVERT_DATA.StreamToByte(ref stream, ref pos, ref ack); 
				CONVERT_DATA.StreamToUShort(ref stream, ref pos, ref err);
				
				// The timestamp and the comeback mission are parsed in place and each moves pos
				// past itself, so the daily data that follows starts where they end.
				freeRewardRecvDate.ParseByteStream(ref stream,ref pos);
				comebackMission.ParseByteStream(ref stream,ref pos);
				CONVERT_DATA.StreamToByte(ref stream, ref pos, ref dailyMissionCount); 
				// The loop reads all MaximumDailyMissionSlot entries, not dailyMissionCount of
				// them, so the stream must carry every slot for the parse to finish without
				// throwing.
				for(int i=0;i<MissionConfig.MaximumDailyMissionSlot;++i)
				{
					dailyMission[i].ParseByteStream(ref stream,ref pos);
				}
			} catch (System.Exception e) {
				AsyncSocketErrorEventArgs arg=new AsyncSocketErrorEventArgs((int)GameErrOffset.MISSION_INFO_ANS, e.ToString(), (Exception)e);
				ErrorOccured(arg);
			}
		}	
	}//sGAME_ANS_MISSION_INFO
	
	
	public  class sGAME_REQ_MISSION_REWARD  : AsyncSocketClass {
		public byte missionType;
		public short missionId;
		public int missionDate; 
		public sGAME_REQ_MISSION_REWARD(AsyncSocketErrorEventHandler handler) {
			OnError += handler;

		}
		/// <summary>
		/// The payload layout is missionType, missionId, missionDate. If the helpers write one, two
		/// and four bytes, pos ends at 7, and that is the length sent.
		/// </summary>
		public void MakeByteStream(CClient client)
		{
			Byte[] bStream=new Byte[SOCKET_BUF_SIZE.DEFAULT_STREAM_BUFF];
			int pos=0;
			System.Array.Clear(bStream, 0, SOCKET_BUF_SIZE.DEFAULT_STREAM_BUFF );
			try 
			{
				CONVERT_DATA.ByteToStream(ref bStream, ref pos, missionType); 
				CONVERT_DATA.ShortToStream(ref bStream, ref pos, missionId); 
				CONVERT_DATA.IntToStream(ref bStream, ref pos, missionDate);
					
				if(false==client.Send((int)eSERVER_TYPE.SERVER_GAME,(int)pos, (short)PROTOCOL.GAME_REQ_MISSION_REWARD, bStream))
					throw new Exception(CONVERT_DATA.STR_MAKEBYTESTREAM_ERROR);
			}
			catch(Exception e) 
			{
				AsyncSocketErrorEventArgs arg = new AsyncSocketErrorEventArgs((int)GameErrOffset.MISSION_REWARD_REQ,e.ToString(),(Exception)e);
				ErrorOccured(arg);
			}	
		}
	}
	
	public class sGAME_ANS_MISSION_REWARD : AsyncSocketClass{
		public byte ack;				
		public ushort err;
		public byte missionType;
		public short missionId;
		public int missionDate; 
		public sGAME_ANS_MISSION_REWARD(AsyncSocketErrorEventHandler handler) {
			OnError += handler;
		}
		/// <summary>
		/// After ack and err, the answer reads the same three fields the request writes, in the
		/// same order: type, id, date.
		/// </summary>
		public void ParseByteStream(ref byte[] stream)
		{
			int pos=0;
			try {
				CONVERT_DATA.StreamToByte(ref stream, ref pos, ref ack); 
				CONVERT_DATA.StreamToUShort(ref stream, ref pos, ref err);
				CONVERT_DATA.StreamToByte(ref stream, ref pos, ref missionType);
				CONVERT_DATA.StreamToShort(ref stream, ref pos, ref missionId); 
				CONVERT_DATA.StreamToInt(ref stream, ref pos, ref missionDate); 
			} catch (System.Exception e) {
				AsyncSocketErrorEventArgs arg=new AsyncSocketErrorEventArgs((int)GameErrOffset.MISSION_REWARD_ANS, e.ToString(), (Exception)e);
				ErrorOccured(arg);
			}
		}	
	}
	
	public  class sGAME_REQ_MISSION_FREE_REWARD : AsyncSocketClass {
		public sGAME_REQ_MISSION_FREE_REWARD(AsyncSocketErrorEventHandler handler) {
			OnError += handler;

		}
		/// <summary>
		/// Sends no payload; pos stays 0 and is passed as the length.
		/// </summary>
		public void MakeByteStream(CClient client)
		{
			Byte[] bStream=new Byte[SOCKET_BUF_SIZE.DEFAULT_STREAM_BUFF];
			int pos=0;
			System.Array.Clear(bStream, 0, SOCKET_BUF_SIZE.DEFAULT_STREAM_BUFF );
			try 
			{
				if(false==client.Send((int)eSERVER_TYPE.SERVER_GAME,(int)pos, (short)PROTOCOL.GAME_REQ_MISSION_FREE_REWARD, bStream))
					throw new Exception(CONVERT_DATA.STR_MAKEBYTESTREAM_ERROR);
			}
			catch(Exception e) 
			{
				AsyncSocketErrorEventArgs arg = new AsyncSocketErrorEventArgs((int)GameErrOffset.FREE_MISSION_REWARD_REQ,e.ToString(),(Exception)e);
				ErrorOccured(arg);
			}	
		}
	}
	
	public class sGAME_ANS_MISSION_FREE_REWARD : AsyncSocketClass{
		public byte ack;				
		public ushort err;
		/// <summary>
		/// Created in the constructor and filled in place by the parse below, after the ack and err
		/// header.
		/// </summary>
		public DBTIMESTAMP recvDate;
		public sGAME_ANS_MISSION_FREE_REWARD(AsyncSocketErrorEventHandler handler) {
			OnError += handler;
			recvDate=new DBTIMESTAMP();
		}
		public void ParseByteStream(ref byte[] stream)
		{
			int pos=0;
			try {
				CONVERT_DATA.StreamToByte(ref stream, ref pos, ref ack); 
				CONVERT_DATA.StreamToUShort(ref stream, ref pos, ref err);
				recvDate.ParseByteStream(ref stream,ref pos);
			} catch (System.Exception e) {
				AsyncSocketErrorEventArgs arg=new AsyncSocketErrorEventArgs((int)GameErrOffset.FREE_MISSION_REWARD_ANS, e.ToString(), (Exception)e);
				ErrorOccured(arg);
			}
		}	
	}	
	
	
	public  class sGAME_REQ_MISSION_STATUS : AsyncSocketClass {
		public sGAME_REQ_MISSION_STATUS(AsyncSocketErrorEventHandler handler) {
			OnError += handler;

		}
		public void MakeByteStream(CClient client)
		{
			Byte[] bStream=new Byte[SOCKET_BUF_SIZE.DEFAULT_STREAM_BUFF];
			int pos=0;
			System.Array.Clear(bStream, 0, SOCKET_BUF_SIZE.DEFAULT_STREAM_BUFF );
			try 
			{
				if(false==client.Send((int)eSERVER_TYPE.SERVER_GAME,(int)pos, (short)PROTOCOL.GAME_REQ_MISSION_STATUS, bStream))
					throw new Exception(CONVERT_DATA.STR_MAKEBYTESTREAM_ERROR);
			}
			catch(Exception e) 
			{
				AsyncSocketErrorEventArgs arg = new AsyncSocketErrorEventArgs((int)GameErrOffset.MISSION_SET_REQ,e.ToString(),(Exception)e);
				ErrorOccured(arg);
			}	
		}
	}
	
	public class sGAME_ANS_MISSION_STATUS : AsyncSocketClass{
		public byte ack;				
		public ushort err;
		public int dayOfWeek;
		public bool guildActive;
		public bool vipActive;
		public byte grade;
		public byte rewardCount;
		public sGAME_ANS_MISSION_STATUS(AsyncSocketErrorEventHandler handler) {
			OnError += handler;
		}
		/// <summary>
		/// The layout is ack, err, dayOfWeek as an int, two bool flags, then the grade and
		/// rewardCount bytes. The sender must keep this exact order, because each read starts where
		/// the previous one stopped.
		/// </summary>
		public void ParseByteStream(ref byte[] stream)
		{
			int pos=0;
			try {
				CONVERT_DATA.StreamToByte(ref stream, ref pos, ref ack); 
				CONVERT_DATA.StreamToUShort(ref stream, ref pos, ref err);
				CONVERT_DATA.StreamToInt(ref stream, ref pos, ref dayOfWeek);
				CONVERT_DATA.StreamToBool(ref stream, ref pos, ref guildActive); 
				CONVERT_DATA.StreamToBool(ref stream, ref pos, ref vipActive);
				CONVERT_DATA.StreamToByte(ref stream, ref pos, ref grade); 
				CONVERT_DATA.StreamToByte(ref stream, ref pos, ref rewardCount);
			} catch (System.Exception e) {
				AsyncSocketErrorEventArgs arg=new AsyncSocketErrorEventArgs((int)GameErrOffset.MISSION_SET_ANS, e.ToString(), (Exception)e);
				ErrorOccured(arg);
			}
		}	
	}
	
	/// <summary>
	/// A server notification with no ack or err header. It starts directly with missionType and
	/// missionId, the same pair the reward request writes first.
	/// </summary>
	public class sGAME_NOT_MISSION_COMPLETE : AsyncSocketClass{
		public byte missionType;
		public short missionId;

		public sGAME_NOT_MISSION_COMPLETE(AsyncSocketErrorEventHandler handler) {
			OnError += handler;
		}
		public void ParseByteStream(ref byte[] stream)
		{
			int pos=0;
			try {
				CONVERT_DATA.StreamToByte(ref stream, ref pos, ref missionType);
				CONVERT_DATA.StreamToShort(ref stream, ref pos, ref missionId); 
				} catch (System.Exception e) {
				AsyncSocketErrorEventArgs arg=new AsyncSocketErrorEventArgs((int)GameErrOffset.MISSION_COMPLETE, e.ToString(), (Exception)e);
				ErrorOccured(arg);
			}
		}
	}
}
