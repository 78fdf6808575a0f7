/*
 * Defines the request and answer message classes for team event rewards, grade bonus, boost
 * ranking and patronage, boost tickets, the hall of record and friends' daily gifts. Request
 * classes write their public fields into a zeroed 10240-byte buffer and hand it to
 * Interface.CClient.Send. Answer classes read a received byte array from offset 0, filling their
 * fields and nested record objects in a fixed order. The nested record classes take the caller's
 * position by ref, so each one continues where the previous read stopped. Any exception while
 * building, sending or parsing is caught and passed to the handler added to OnError in the
 * constructor, tagged with a per-message number.
 */
using System;
using System.Net.Sockets;

namespace NetMessage
{
/// <summary>
/// Answer holding ack, err and one int index, read in that order from the start of the received
/// stream.
/// </summary>
public class sGAME_ANS_TEAM_EVENT_INDIVIDUAL_REWARD : Interface.AsyncSocketClass
{
	public byte ack;
	public ushort err;
	public int individualGoalIndex;
	/// <summary>
	/// The handler is added to OnError, so it receives the error events that ParseByteStream
	/// reports through ErrorOccured.
	/// </summary>
	public  sGAME_ANS_TEAM_EVENT_INDIVIDUAL_REWARD(Interface.AsyncSocketErrorEventHandler handler) {
		OnError += handler;
	}
	public void ParseByteStream(ref byte[] stream)
	{
		try
		{
			
			// Parsing always starts at offset 0, so the stream must begin with this message's own
			// fields.
			int pos = 0;
			// ack, err and individualGoalIndex share pos by ref. Reordering these three calls
			// would shift every later field.
			CONVERT_DATA.StreamToByte(ref stream, ref pos, ref ack);
			CONVERT_DATA.StreamToUShort(ref stream, ref pos, ref err);
			CONVERT_DATA.StreamToInt(ref stream, ref pos, ref individualGoalIndex);
		}
		catch (Exception e)
		{
			// The exception is not rethrown. If a read fails partway, fields read before it keep
			// their new values and later ones keep their previous values.
			Interface.AsyncSocketErrorEventArgs eventArg = new Interface.AsyncSocketErrorEventArgs(22578, e.ToString(), e);
			ErrorOccured(eventArg);
		}
	}
}

/// <summary>
/// Request with no payload fields. Only the message itself is sent.
/// </summary>
public class sGAME_REQ_GRADE_BONUS_RECV : Interface.AsyncSocketClass
{
	public  sGAME_REQ_GRADE_BONUS_RECV(Interface.AsyncSocketErrorEventHandler handler) {
		OnError += handler;
	}
	public void MakeByteStream(Interface.CClient client)
	{
		// Each call allocates a fresh buffer, so requests sent one after another share no buffer
		// state.
		int MAX_BUFF_SIZE = 10240;
		byte []sendBuff = new byte [ MAX_BUFF_SIZE ];
		int pos = 0;
		Array.Clear(sendBuff, 0, MAX_BUFF_SIZE);
		try
		{
			
			// No field is written, so pos is still 0 when passed to Send. A false return is turned
			// into an exception so that send failures and write failures both end in the same
			// catch block.
			if( !client.Send(20000, pos, 21565, sendBuff) )
			{
				throw new Exception(CONVERT_DATA.STR_MAKEBYTESTREAM_ERROR);
			}
		}
		catch (Exception e)
		{
			// The number given to Send as the message id is reused as the error id, so a reported
			// failure can be matched to this request.
			Interface.AsyncSocketErrorEventArgs eventArg = new Interface.AsyncSocketErrorEventArgs(21565, e.ToString(), e);
			ErrorOccured(eventArg);
		}
	}
}

/// <summary>
/// Answer holding ack, err and a DBTIMESTAMP, read in that order.
/// </summary>
public class sGAME_ANS_GRADE_BONUS_RECV : Interface.AsyncSocketClass
{
	public byte ack;
	public ushort err;
	public DBTIMESTAMP gradeBonusRecvDate;
	public  sGAME_ANS_GRADE_BONUS_RECV(Interface.AsyncSocketErrorEventHandler handler) {
		OnError += handler;
		// The timestamp object is created once here and filled in place on every parse, so a
		// caller holding a reference to it sees later values.
		gradeBonusRecvDate = new DBTIMESTAMP();
	}
	public void ParseByteStream(ref byte[] stream)
	{
		try
		{
			
			int pos = 0;
			CONVERT_DATA.StreamToByte(ref stream, ref pos, ref ack);
			CONVERT_DATA.StreamToUShort(ref stream, ref pos, ref err);
			// The timestamp parser receives pos by ref and continues right after err. Its length
			// is set by DBTIMESTAMP, not by this class.
			gradeBonusRecvDate.ParseByteStream(ref stream, ref pos);
		}
		catch (Exception e)
		{
			Interface.AsyncSocketErrorEventArgs eventArg = new Interface.AsyncSocketErrorEventArgs(22579, e.ToString(), e);
			ErrorOccured(eventArg);
		}
	}
}

/// <summary>
/// One ranking entry inside the rank info answer. It has no try/catch, so a read failure propagates
/// to the enclosing answer's handler.
/// </summary>
public class BOOST_RANK_INFO
{
	public int dbUniqueId;
	public int boostId;
	public char[] loginId;
	public long hubUniqueId;
	public int draftRank;
	public int currentRank;
	public DBTIMESTAMP lastLoginDate;
	public int boostUserCount;
	
	public BOOST_RANK_INFO(){
		// loginId always has 23 slots, matching the fixed 23 passed to StreamToChar below.
		// Changing one without the other would desynchronise the rest of the stream.
		loginId = new char[23];
		lastLoginDate = new DBTIMESTAMP();
		Array.Clear(loginId, 0, 23);
	}
	
	/// <summary>
	/// Field order on the wire: two ints, 23-char loginId, long, two ints, timestamp, int. Every
	/// read advances the shared pos for the next entry.
	/// </summary>
	public void ParseByteStream(ref byte[] stream, ref int pos)
	{
		CONVERT_DATA.StreamToInt(ref stream, ref pos, ref dbUniqueId);
		CONVERT_DATA.StreamToInt(ref stream, ref pos, ref boostId);
		CONVERT_DATA.StreamToChar(ref stream, ref pos, ref loginId, 23);
		CONVERT_DATA.StreamToLong(ref stream, ref pos, ref hubUniqueId);
		CONVERT_DATA.StreamToInt(ref stream, ref pos, ref draftRank);
		CONVERT_DATA.StreamToInt(ref stream, ref pos, ref currentRank);
		lastLoginDate.ParseByteStream(ref stream, ref pos);
		CONVERT_DATA.StreamToInt(ref stream, ref pos, ref boostUserCount);
	}
}

/// <summary>
/// Current standing for one boost. Read first inside BOOST_INFO and BOOST_MY_PATRON_INFO.
/// </summary>
public class BOOST_CURRENT_INFO
{
	public int matchId;
	public char[] loginId;
	public int uniqueId;
	public int boostId;
	public int currentRank;
	public int rankPoint1;
	public int rankPoint2;
	public int rankPoint3;
	
	public BOOST_CURRENT_INFO(){
		loginId = new char[23];
		Array.Clear(loginId, 0, 23);
	}
	
	/// <summary>
	/// Reads matchId, the 23-char loginId and then six ints: seven ints and one login id in all.
	/// </summary>
	public void ParseByteStream(ref byte[] stream, ref int pos)
	{
		CONVERT_DATA.StreamToInt(ref stream, ref pos, ref matchId);
		CONVERT_DATA.StreamToChar(ref stream, ref pos, ref loginId, 23);
		CONVERT_DATA.StreamToInt(ref stream, ref pos, ref uniqueId);
		CONVERT_DATA.StreamToInt(ref stream, ref pos, ref boostId);
		CONVERT_DATA.StreamToInt(ref stream, ref pos, ref currentRank);
		CONVERT_DATA.StreamToInt(ref stream, ref pos, ref rankPoint1);
		CONVERT_DATA.StreamToInt(ref stream, ref pos, ref rankPoint2);
		CONVERT_DATA.StreamToInt(ref stream, ref pos, ref rankPoint3);
	}
}

/// <summary>
/// Per-boost daily ranks. The array always holds seven entries, each parsed on every read.
/// </summary>
public class BOOST_DAILY_INFO
{
	public int matchId;
	public int boostId;
	public int[] dailyRank;
	public BOOST_DAILY_INFO(){
		dailyRank = new int[7];
		Array.Clear(dailyRank, 0, 7);
	}
	
	public void ParseByteStream(ref byte[] stream, ref int pos)
	{
		CONVERT_DATA.StreamToInt(ref stream, ref pos, ref matchId);
		CONVERT_DATA.StreamToInt(ref stream, ref pos, ref boostId);
		// The count of 7 is fixed and not taken from the stream. Each parse reads 2 + 7 = 9 ints
		// whatever the ranks contain.
		for (int i=0; i<7; i++)
		{
			CONVERT_DATA.StreamToInt(ref stream, ref pos, ref dailyRank[i]);
		}
	}
}

/// <summary>
/// Pairs current and daily info. BOOST_INFO.ParseByteStream reads the current block first, then the
/// daily block, from the same pos.
/// </summary>
public class BOOST_INFO
{
	public BOOST_CURRENT_INFO currentInfo;
	public BOOST_DAILY_INFO dailyInfo;
	public BOOST_INFO(){
		currentInfo = new BOOST_CURRENT_INFO();
		dailyInfo = new BOOST_DAILY_INFO();
	}
	
	/// <summary>
	/// Current info reads 7 ints and a login id, and daily info reads 9 ints, so one BOOST_INFO
	/// consumes 16 ints plus one 23-char login id.
	/// </summary>
	public void ParseByteStream(ref byte[] stream, ref int pos)
	{
		currentInfo.ParseByteStream(ref stream, ref pos);
		dailyInfo.ParseByteStream(ref stream, ref pos);
	}
}

/// <summary>
/// Patron record. It includes a single-byte modeId between two ints, so its layout is not a plain
/// run of ints.
/// </summary>
public class BOOST_PATRON_INFO
{
	public int uniqueId;
	public char[] loginId;
	public long hubUniqueId;
	public int matchId;
	public int boostId;
	public byte modeId;
	public int draftRank;
	public int boostUserCount;
	public DBTIMESTAMP recvRewardDate;
	
	public BOOST_PATRON_INFO(){
		loginId = new char[23];
		recvRewardDate = new DBTIMESTAMP();
		Array.Clear(loginId, 0, 23);
	}
	
	/// <summary>
	/// Order on the wire: int, loginId(23), long, int, int, byte, int, int, timestamp.
	/// recvRewardDate comes last and its length is set by DBTIMESTAMP.
	/// </summary>
	public void ParseByteStream(ref byte[] stream, ref int pos)
	{
		CONVERT_DATA.StreamToInt(ref stream, ref pos, ref uniqueId);
		CONVERT_DATA.StreamToChar(ref stream, ref pos, ref loginId, 23);
		CONVERT_DATA.StreamToLong(ref stream, ref pos, ref hubUniqueId);
		CONVERT_DATA.StreamToInt(ref stream, ref pos, ref matchId);
		CONVERT_DATA.StreamToInt(ref stream, ref pos, ref boostId);
		CONVERT_DATA.StreamToByte(ref stream, ref pos, ref modeId);
		CONVERT_DATA.StreamToInt(ref stream, ref pos, ref draftRank);
		CONVERT_DATA.StreamToInt(ref stream, ref pos, ref boostUserCount);
		recvRewardDate.ParseByteStream(ref stream, ref pos);
	}
}

/// <summary>
/// Groups current, daily and patron info for one of the caller's patronages. They are parsed back
/// to back in that order.
/// </summary>
public class BOOST_MY_PATRON_INFO
{
	public BOOST_CURRENT_INFO currentInfo;
	public BOOST_DAILY_INFO dailyInfo;
	public BOOST_PATRON_INFO patronInfo;
	public BOOST_MY_PATRON_INFO(){
		currentInfo = new BOOST_CURRENT_INFO();
		dailyInfo = new BOOST_DAILY_INFO();
		patronInfo = new BOOST_PATRON_INFO();
	}
	
	/// <summary>
	/// The three nested parsers share pos, so each one's byte count fixes where the next starts.
	/// </summary>
	public void ParseByteStream(ref byte[] stream, ref int pos)
	{
		currentInfo.ParseByteStream(ref stream, ref pos);
		dailyInfo.ParseByteStream(ref stream, ref pos);
		patronInfo.ParseByteStream(ref stream, ref pos);
	}
}

/// <summary>
/// Request with no payload asking for boost info. The answer is parsed by sGAME_ANS_BOOST_INFO.
/// </summary>
public class sGAME_REQ_BOOST_INFO : Interface.AsyncSocketClass
{
	public  sGAME_REQ_BOOST_INFO(Interface.AsyncSocketErrorEventHandler handler) {
		OnError += handler;
	}
	public void MakeByteStream(Interface.CClient client)
	{
		int MAX_BUFF_SIZE = 10240;
		byte []sendBuff = new byte [ MAX_BUFF_SIZE ];
		int pos = 0;
		Array.Clear(sendBuff, 0, MAX_BUFF_SIZE);
		try
		{
			
			// pos is 0 because nothing is written before Send.
			if( !client.Send(20000, pos, 21567, sendBuff) )
			{
				throw new Exception(CONVERT_DATA.STR_MAKEBYTESTREAM_ERROR);
			}
		}
		catch (Exception e)
		{
			Interface.AsyncSocketErrorEventArgs eventArg = new Interface.AsyncSocketErrorEventArgs(21567, e.ToString(), e);
			ErrorOccured(eventArg);
		}
	}
}

/// <summary>
/// Answer carrying two fixed 20-slot BOOST_INFO arrays followed by a single attendance byte.
/// </summary>
public class sGAME_ANS_BOOST_INFO : Interface.AsyncSocketClass
{
	public byte ack;
	public ushort err;
	public BOOST_INFO[] currentBoostInfo;
	public BOOST_INFO[] rewardBoostInfo;
	public byte boostAttend;
	public  sGAME_ANS_BOOST_INFO(Interface.AsyncSocketErrorEventHandler handler) {
		OnError += handler;
		// All 40 BOOST_INFO objects are created once here and reused by every parse, which
		// overwrites them in place.
		currentBoostInfo = new BOOST_INFO[20];
		for (int i=0; i<20; i++)
		{
			currentBoostInfo[i] = new BOOST_INFO();
		}
		rewardBoostInfo = new BOOST_INFO[20];
		for (int i=0; i<20; i++)
		{
			rewardBoostInfo[i] = new BOOST_INFO();
		}
	}
	/// <summary>
	/// A full parse reads ack, err, 40 BOOST_INFO blocks (40 × 16 = 640 ints and 40 login ids),
	/// then boostAttend.
	/// </summary>
	public void ParseByteStream(ref byte[] stream)
	{
		try
		{
			
			int pos = 0;
			CONVERT_DATA.StreamToByte(ref stream, ref pos, ref ack);
			CONVERT_DATA.StreamToUShort(ref stream, ref pos, ref err);
			// Every one of the 20 current slots is read whether or not it holds data, so the
			// sender must always supply all 20.
			for (int i=0; i<20; i++)
			{
				currentBoostInfo[i].ParseByteStream(ref stream, ref pos);
			}
			for (int i=0; i<20; i++)
			{
				rewardBoostInfo[i].ParseByteStream(ref stream, ref pos);
			}
			// boostAttend can only be read after both arrays, because its offset depends on the
			// combined size of all 40 blocks.
			CONVERT_DATA.StreamToByte(ref stream, ref pos, ref boostAttend);
		}
		catch (Exception e)
		{
			Interface.AsyncSocketErrorEventArgs eventArg = new Interface.AsyncSocketErrorEventArgs(22581, e.ToString(), e);
			ErrorOccured(eventArg);
		}
	}
}

/// <summary>
/// Request carrying the single boostAttend field.
/// </summary>
public class sGAME_REQ_BOOST_ATTEND : Interface.AsyncSocketClass
{
	public byte boostAttend;
	public  sGAME_REQ_BOOST_ATTEND(Interface.AsyncSocketErrorEventHandler handler) {
		OnError += handler;
	}
	public void MakeByteStream(Interface.CClient client)
	{
		int MAX_BUFF_SIZE = 10240;
		byte []sendBuff = new byte [ MAX_BUFF_SIZE ];
		int pos = 0;
		Array.Clear(sendBuff, 0, MAX_BUFF_SIZE);
		try
		{
			// The write starts at pos 0 and advances pos, so the value passed to Send afterwards
			// reflects the bytes written.
			CONVERT_DATA.IntToStream(ref sendBuff, ref pos, boostAttend);
			
			if( !client.Send(20000, pos, 21568, sendBuff) )
			{
				throw new Exception(CONVERT_DATA.STR_MAKEBYTESTREAM_ERROR);
			}
		}
		catch (Exception e)
		{
			Interface.AsyncSocketErrorEventArgs eventArg = new Interface.AsyncSocketErrorEventArgs(21568, e.ToString(), e);
			ErrorOccured(eventArg);
		}
	}
}

public class sGAME_ANS_BOOST_ATTEND : Interface.AsyncSocketClass
{
	public byte ack;
	public ushort err;
	public byte boostAttend;
	public  sGAME_ANS_BOOST_ATTEND(Interface.AsyncSocketErrorEventHandler handler) {
		OnError += handler;
	}
	public void ParseByteStream(ref byte[] stream)
	{
		try
		{
			
			int pos = 0;
			CONVERT_DATA.StreamToByte(ref stream, ref pos, ref ack);
			CONVERT_DATA.StreamToUShort(ref stream, ref pos, ref err);
			CONVERT_DATA.StreamToByte(ref stream, ref pos, ref boostAttend);
		}
		catch (Exception e)
		{
			Interface.AsyncSocketErrorEventArgs eventArg = new Interface.AsyncSocketErrorEventArgs(22582, e.ToString(), e);
			ErrorOccured(eventArg);
		}
	}
}

/// <summary>
/// Request carrying a boost id and a patron's hub id.
/// </summary>
public class sGAME_REQ_BOOST_PATRON : Interface.AsyncSocketClass
{
	public int boostId;
	public long patronHubUniqueId;
	public  sGAME_REQ_BOOST_PATRON(Interface.AsyncSocketErrorEventHandler handler) {
		OnError += handler;
	}
	public void MakeByteStream(Interface.CClient client)
	{
		int MAX_BUFF_SIZE = 10240;
		byte []sendBuff = new byte [ MAX_BUFF_SIZE ];
		int pos = 0;
		Array.Clear(sendBuff, 0, MAX_BUFF_SIZE);
		try
		{
			// boostId is written before patronHubUniqueId. The answer reads the same two fields in
			// the same order after ack and err.
			CONVERT_DATA.IntToStream(ref sendBuff, ref pos, boostId);
			CONVERT_DATA.LongToStream(ref sendBuff, ref pos, patronHubUniqueId);
			
			if( !client.Send(20000, pos, 21569, sendBuff) )
			{
				throw new Exception(CONVERT_DATA.STR_MAKEBYTESTREAM_ERROR);
			}
		}
		catch (Exception e)
		{
			Interface.AsyncSocketErrorEventArgs eventArg = new Interface.AsyncSocketErrorEventArgs(21569, e.ToString(), e);
			ErrorOccured(eventArg);
		}
	}
}

/// <summary>
/// Answer echoing boostId and patronHubUniqueId after ack and err.
/// </summary>
public class sGAME_ANS_BOOST_PATRON : Interface.AsyncSocketClass
{
	public byte ack;
	public ushort err;
	public int boostId;
	public long patronHubUniqueId;
	public  sGAME_ANS_BOOST_PATRON(Interface.AsyncSocketErrorEventHandler handler) {
		OnError += handler;
	}
	/// <summary>
	/// Reads byte, ushort, int and long in that fixed order from offset 0.
	/// </summary>
	public void ParseByteStream(ref byte[] stream)
	{
		try
		{
			
			int pos = 0;
			CONVERT_DATA.StreamToByte(ref stream, ref pos, ref ack);
			CONVERT_DATA.StreamToUShort(ref stream, ref pos, ref err);
			CONVERT_DATA.StreamToInt(ref stream, ref pos, ref boostId);
			CONVERT_DATA.StreamToLong(ref stream, ref pos, ref patronHubUniqueId);
		}
		catch (Exception e)
		{
			Interface.AsyncSocketErrorEventArgs eventArg = new Interface.AsyncSocketErrorEventArgs(22583, e.ToString(), e);
			ErrorOccured(eventArg);
		}
	}
}

/// <summary>
/// Request carrying one boost id, written as an int.
/// </summary>
public class sGAME_REQ_BOOST_RANK_INFO : Interface.AsyncSocketClass
{
	public int boostId;
	public  sGAME_REQ_BOOST_RANK_INFO(Interface.AsyncSocketErrorEventHandler handler) {
		OnError += handler;
	}
	public void MakeByteStream(Interface.CClient client)
	{
		int MAX_BUFF_SIZE = 10240;
		byte []sendBuff = new byte [ MAX_BUFF_SIZE ];
		int pos = 0;
		Array.Clear(sendBuff, 0, MAX_BUFF_SIZE);
		try
		{
			// pos advances past the int, so Send receives the position after boostId.
			CONVERT_DATA.IntToStream(ref sendBuff, ref pos, boostId);
			
			if( !client.Send(20000, pos, 21570, sendBuff) )
			{
				throw new Exception(CONVERT_DATA.STR_MAKEBYTESTREAM_ERROR);
			}
		}
		catch (Exception e)
		{
			Interface.AsyncSocketErrorEventArgs eventArg = new Interface.AsyncSocketErrorEventArgs(21570, e.ToString(), e);
			ErrorOccured(eventArg);
		}
	}
}

/// <summary>
/// Answer with 50 fixed rank entries followed by 20 patron hub ids.
/// </summary>
public class sGAME_ANS_BOOST_RANK_INFO : Interface.AsyncSocketClass
{
	public byte ack;
	public ushort err;
	public BOOST_RANK_INFO[] rankInfo;
	public long[] patronHubUniqueId;
	public  sGAME_ANS_BOOST_RANK_INFO(Interface.AsyncSocketErrorEventHandler handler) {
		OnError += handler;
		// 50 rank objects and the 20-long array are allocated once and overwritten on each parse.
		rankInfo = new BOOST_RANK_INFO[50];
		for (int i=0; i<50; i++)
		{
			rankInfo[i] = new BOOST_RANK_INFO();
		}
		patronHubUniqueId = new long[20];
		Array.Clear(patronHubUniqueId, 0, 20);
	}
	public void ParseByteStream(ref byte[] stream)
	{
		try
		{
			
			int pos = 0;
			CONVERT_DATA.StreamToByte(ref stream, ref pos, ref ack);
			CONVERT_DATA.StreamToUShort(ref stream, ref pos, ref err);
			// All 50 entries are read in full before any patron id. A failure inside entry i
			// leaves entries after i holding their earlier values.
			for (int i=0; i<50; i++)
			{
				rankInfo[i].ParseByteStream(ref stream, ref pos);
			}
			// The 20 longs follow the last rank entry directly. They are read into the existing
			// array by ref, element by element.
			for (int i=0; i<20; i++)
			{
				CONVERT_DATA.StreamToLong(ref stream, ref pos, ref patronHubUniqueId[i]);
			}
		}
		catch (Exception e)
		{
			Interface.AsyncSocketErrorEventArgs eventArg = new Interface.AsyncSocketErrorEventArgs(22584, e.ToString(), e);
			ErrorOccured(eventArg);
		}
	}
}

/// <summary>
/// Request with no payload for the caller's patron info, answered by
/// sGAME_ANS_BOOST_MY_PATRON_INFO.
/// </summary>
public class sGAME_REQ_BOOST_MY_PATRON_INFO : Interface.AsyncSocketClass
{
	public  sGAME_REQ_BOOST_MY_PATRON_INFO(Interface.AsyncSocketErrorEventHandler handler) {
		OnError += handler;
	}
	public void MakeByteStream(Interface.CClient client)
	{
		int MAX_BUFF_SIZE = 10240;
		byte []sendBuff = new byte [ MAX_BUFF_SIZE ];
		int pos = 0;
		Array.Clear(sendBuff, 0, MAX_BUFF_SIZE);
		try
		{
			
			if( !client.Send(20000, pos, 21571, sendBuff) )
			{
				throw new Exception(CONVERT_DATA.STR_MAKEBYTESTREAM_ERROR);
			}
		}
		catch (Exception e)
		{
			Interface.AsyncSocketErrorEventArgs eventArg = new Interface.AsyncSocketErrorEventArgs(21571, e.ToString(), e);
			ErrorOccured(eventArg);
		}
	}
}

/// <summary>
/// Answer with 20 fixed BOOST_MY_PATRON_INFO slots after ack and err.
/// </summary>
public class sGAME_ANS_BOOST_MY_PATRON_INFO : Interface.AsyncSocketClass
{
	public byte ack;
	public ushort err;
	public BOOST_MY_PATRON_INFO[] myPatronInfo;
	public  sGAME_ANS_BOOST_MY_PATRON_INFO(Interface.AsyncSocketErrorEventHandler handler) {
		OnError += handler;
		myPatronInfo = new BOOST_MY_PATRON_INFO[20];
		for (int i=0; i<20; i++)
		{
			myPatronInfo[i] = new BOOST_MY_PATRON_INFO();
		}
	}
	public void ParseByteStream(ref byte[] stream)
	{
		try
		{
			
			int pos = 0;
			CONVERT_DATA.StreamToByte(ref stream, ref pos, ref ack);
			CONVERT_DATA.StreamToUShort(ref stream, ref pos, ref err);
			// Each slot reads a current, a daily and a patron block. All 20 are always read, so
			// the stream must contain 20 complete groups.
			for (int i=0; i<20; i++)
			{
				myPatronInfo[i].ParseByteStream(ref stream, ref pos);
			}
		}
		catch (Exception e)
		{
			Interface.AsyncSocketErrorEventArgs eventArg = new Interface.AsyncSocketErrorEventArgs(22585, e.ToString(), e);
			ErrorOccured(eventArg);
		}
	}
}

/// <summary>
/// Request carrying a boost id for a patron reward.
/// </summary>
public class sGAME_REQ_BOOST_RECV_PATRON_REWARD : Interface.AsyncSocketClass
{
	public int boostId;
	public  sGAME_REQ_BOOST_RECV_PATRON_REWARD(Interface.AsyncSocketErrorEventHandler handler) {
		OnError += handler;
	}
	public void MakeByteStream(Interface.CClient client)
	{
		int MAX_BUFF_SIZE = 10240;
		byte []sendBuff = new byte [ MAX_BUFF_SIZE ];
		int pos = 0;
		Array.Clear(sendBuff, 0, MAX_BUFF_SIZE);
		try
		{
			CONVERT_DATA.IntToStream(ref sendBuff, ref pos, boostId);
			
			if( !client.Send(20000, pos, 21572, sendBuff) )
			{
				throw new Exception(CONVERT_DATA.STR_MAKEBYTESTREAM_ERROR);
			}
		}
		catch (Exception e)
		{
			Interface.AsyncSocketErrorEventArgs eventArg = new Interface.AsyncSocketErrorEventArgs(21572, e.ToString(), e);
			ErrorOccured(eventArg);
		}
	}
}

/// <summary>
/// Answer with ack, err, boostId and the reward timestamp.
/// </summary>
public class sGAME_ANS_BOOST_RECV_PATRON_REWARD : Interface.AsyncSocketClass
{
	public byte ack;
	public ushort err;
	public int boostId;
	public DBTIMESTAMP recvRewardDate;
	public  sGAME_ANS_BOOST_RECV_PATRON_REWARD(Interface.AsyncSocketErrorEventHandler handler) {
		OnError += handler;
		recvRewardDate = new DBTIMESTAMP();
	}
	public void ParseByteStream(ref byte[] stream)
	{
		try
		{
			
			int pos = 0;
			CONVERT_DATA.StreamToByte(ref stream, ref pos, ref ack);
			CONVERT_DATA.StreamToUShort(ref stream, ref pos, ref err);
			CONVERT_DATA.StreamToInt(ref stream, ref pos, ref boostId);
			// The timestamp is read last, right after boostId, into the object created in the
			// constructor.
			recvRewardDate.ParseByteStream(ref stream, ref pos);
		}
		catch (Exception e)
		{
			Interface.AsyncSocketErrorEventArgs eventArg = new Interface.AsyncSocketErrorEventArgs(22586, e.ToString(), e);
			ErrorOccured(eventArg);
		}
	}
}

/// <summary>
/// Request with no payload, answered by sGAME_ANS_BOOST_TICKET_RECV.
/// </summary>
public class sGAME_REQ_BOOST_TICKET_RECV : Interface.AsyncSocketClass
{
	public  sGAME_REQ_BOOST_TICKET_RECV(Interface.AsyncSocketErrorEventHandler handler) {
		OnError += handler;
	}
	public void MakeByteStream(Interface.CClient client)
	{
		int MAX_BUFF_SIZE = 10240;
		byte []sendBuff = new byte [ MAX_BUFF_SIZE ];
		int pos = 0;
		Array.Clear(sendBuff, 0, MAX_BUFF_SIZE);
		try
		{
			
			if( !client.Send(20000, pos, 21573, sendBuff) )
			{
				throw new Exception(CONVERT_DATA.STR_MAKEBYTESTREAM_ERROR);
			}
		}
		catch (Exception e)
		{
			Interface.AsyncSocketErrorEventArgs eventArg = new Interface.AsyncSocketErrorEventArgs(21573, e.ToString(), e);
			ErrorOccured(eventArg);
		}
	}
}

/// <summary>
/// Answer with ack, err and the ticket timestamp, which follows err directly.
/// </summary>
public class sGAME_ANS_BOOST_TICKET_RECV : Interface.AsyncSocketClass
{
	public byte ack;
	public ushort err;
	public DBTIMESTAMP boostTicketRecvDate;
	public  sGAME_ANS_BOOST_TICKET_RECV(Interface.AsyncSocketErrorEventHandler handler) {
		OnError += handler;
		boostTicketRecvDate = new DBTIMESTAMP();
	}
	public void ParseByteStream(ref byte[] stream)
	{
		try
		{
			
			int pos = 0;
			CONVERT_DATA.StreamToByte(ref stream, ref pos, ref ack);
			CONVERT_DATA.StreamToUShort(ref stream, ref pos, ref err);
			boostTicketRecvDate.ParseByteStream(ref stream, ref pos);
		}
		catch (Exception e)
		{
			Interface.AsyncSocketErrorEventArgs eventArg = new Interface.AsyncSocketErrorEventArgs(22587, e.ToString(), e);
			ErrorOccured(eventArg);
		}
	}
}

/// <summary>
/// One record value. It reads an int, a float and an int, and has no try/catch of its own.
/// </summary>
public class HALL_OF_RECORD_DATA
{
	public int recordType;
	public float record;
	public int rank;
	
	public HALL_OF_RECORD_DATA(){
	}
	
	/// <summary>
	/// recordType, record and rank are read in that order from the shared pos. record is parsed as
	/// a float, unlike the int fields around it.
	/// </summary>
	public void ParseByteStream(ref byte[] stream, ref int pos)
	{
		CONVERT_DATA.StreamToInt(ref stream, ref pos, ref recordType);
		CONVERT_DATA.StreamToFloat(ref stream, ref pos, ref record);
		CONVERT_DATA.StreamToInt(ref stream, ref pos, ref rank);
	}
}

/// <summary>
/// Hall of record entry made of a RANK_USER followed by its record data.
/// </summary>
public class HALL_OF_RECORD_MEMBER
{
	public RANK_USER rankUserData;
	public HALL_OF_RECORD_DATA recordData;
	
	public HALL_OF_RECORD_MEMBER(){
		rankUserData = new RANK_USER();
		recordData = new HALL_OF_RECORD_DATA();
	}
	
	/// <summary>
	/// rankUserData is parsed first and its length, set by RANK_USER, decides where recordData
	/// starts.
	/// </summary>
	public void ParseByteStream(ref byte[] stream, ref int pos)
	{
		rankUserData.ParseByteStream(ref stream, ref pos);
		recordData.ParseByteStream(ref stream, ref pos);
	}
}

/// <summary>
/// Request carrying recordId and recordType, both written as ints.
/// </summary>
public class sGAME_REQ_HALL_OF_RECORD_INFO : Interface.AsyncSocketClass
{
	public int recordId;
	public int recordType;
	public  sGAME_REQ_HALL_OF_RECORD_INFO(Interface.AsyncSocketErrorEventHandler handler) {
		OnError += handler;
	}
	public void MakeByteStream(Interface.CClient client)
	{
		int MAX_BUFF_SIZE = 10240;
		byte []sendBuff = new byte [ MAX_BUFF_SIZE ];
		int pos = 0;
		Array.Clear(sendBuff, 0, MAX_BUFF_SIZE);
		try
		{
			// recordId is written before recordType. The answer reads them back in the same order
			// after ack and err.
			CONVERT_DATA.IntToStream(ref sendBuff, ref pos, recordId);
			CONVERT_DATA.IntToStream(ref sendBuff, ref pos, recordType);
			
			if( !client.Send(20000, pos, 21574, sendBuff) )
			{
				throw new Exception(CONVERT_DATA.STR_MAKEBYTESTREAM_ERROR);
			}
		}
		catch (Exception e)
		{
			Interface.AsyncSocketErrorEventArgs eventArg = new Interface.AsyncSocketErrorEventArgs(21574, e.ToString(), e);
			ErrorOccured(eventArg);
		}
	}
}

/// <summary>
/// Answer with the requested ids, the caller's own record and three fixed member entries.
/// </summary>
public class sGAME_ANS_HALL_OF_RECORD_INFO : Interface.AsyncSocketClass
{
	public byte ack;
	public ushort err;
	public int recordId;
	public int recordType;
	public float myRecord;
	public HALL_OF_RECORD_MEMBER[] hallOfRecordMembers;
	public  sGAME_ANS_HALL_OF_RECORD_INFO(Interface.AsyncSocketErrorEventHandler handler) {
		OnError += handler;
		// Exactly three member slots are created, and the parse below always fills all three.
		hallOfRecordMembers = new HALL_OF_RECORD_MEMBER[3];
		for (int i=0; i<3; i++)
		{
			hallOfRecordMembers[i] = new HALL_OF_RECORD_MEMBER();
		}
	}
	public void ParseByteStream(ref byte[] stream)
	{
		try
		{
			
			int pos = 0;
			CONVERT_DATA.StreamToByte(ref stream, ref pos, ref ack);
			CONVERT_DATA.StreamToUShort(ref stream, ref pos, ref err);
			CONVERT_DATA.StreamToInt(ref stream, ref pos, ref recordId);
			CONVERT_DATA.StreamToInt(ref stream, ref pos, ref recordType);
			// myRecord is read as a float before the members, so the members start after ack, err,
			// two ints and this float.
			CONVERT_DATA.StreamToFloat(ref stream, ref pos, ref myRecord);
			for (int i=0; i<3; i++)
			{
				hallOfRecordMembers[i].ParseByteStream(ref stream, ref pos);
			}
		}
		catch (Exception e)
		{
			Interface.AsyncSocketErrorEventArgs eventArg = new Interface.AsyncSocketErrorEventArgs(22588, e.ToString(), e);
			ErrorOccured(eventArg);
		}
	}
}

/// <summary>
/// Request with no payload, answered by sGAME_ANS_HALL_OF_RECORD_REWARD.
/// </summary>
public class sGAME_REQ_HALL_OF_RECORD_REWARD : Interface.AsyncSocketClass
{
	public  sGAME_REQ_HALL_OF_RECORD_REWARD(Interface.AsyncSocketErrorEventHandler handler) {
		OnError += handler;
	}
	public void MakeByteStream(Interface.CClient client)
	{
		int MAX_BUFF_SIZE = 10240;
		byte []sendBuff = new byte [ MAX_BUFF_SIZE ];
		int pos = 0;
		Array.Clear(sendBuff, 0, MAX_BUFF_SIZE);
		try
		{
			
			if( !client.Send(20000, pos, 21575, sendBuff) )
			{
				throw new Exception(CONVERT_DATA.STR_MAKEBYTESTREAM_ERROR);
			}
		}
		catch (Exception e)
		{
			Interface.AsyncSocketErrorEventArgs eventArg = new Interface.AsyncSocketErrorEventArgs(21575, e.ToString(), e);
			ErrorOccured(eventArg);
		}
	}
}

/// <summary>
/// Answer whose record list length comes from the stream, unlike the fixed-count answers above.
/// </summary>
public class sGAME_ANS_HALL_OF_RECORD_REWARD : Interface.AsyncSocketClass
{
	public byte ack;
	public ushort err;
	public int recordId;
	public int recordCount;
	public HALL_OF_RECORD_DATA[] recordData;
	public  sGAME_ANS_HALL_OF_RECORD_REWARD(Interface.AsyncSocketErrorEventHandler handler) {
		OnError += handler;
		// Seven slots are allocated. Only the first recordCount are overwritten on a parse, and
		// the rest keep earlier or default values.
		recordData = new HALL_OF_RECORD_DATA[7];
		for (int i=0; i<7; i++)
		{
			recordData[i] = new HALL_OF_RECORD_DATA();
		}
	}
	public void ParseByteStream(ref byte[] stream)
	{
		try
		{
			
			int pos = 0;
			CONVERT_DATA.StreamToByte(ref stream, ref pos, ref ack);
			CONVERT_DATA.StreamToUShort(ref stream, ref pos, ref err);
			CONVERT_DATA.StreamToInt(ref stream, ref pos, ref recordId);
			// recordCount must be read before the loop because it bounds it. For example, a count
			// of 3 fills recordData[0] to recordData[2] and stops there.
			CONVERT_DATA.StreamToInt(ref stream, ref pos, ref recordCount);
			// A count of zero or below reads nothing. A count above 7 reaches an index past the
			// array, which throws and ends in the catch with id 22589.
			for (int i=0; i<recordCount; i++)
			{
				recordData[i].ParseByteStream(ref stream, ref pos);
			}
		}
		catch (Exception e)
		{
			Interface.AsyncSocketErrorEventArgs eventArg = new Interface.AsyncSocketErrorEventArgs(22589, e.ToString(), e);
			ErrorOccured(eventArg);
		}
	}
}

/// <summary>
/// Friend entry for daily gifts. loginId comes first, followed by a long, two bytes, an int and a
/// byte.
/// </summary>
public class FRIEND_DAILY_GIFT_INFO
{
	public char[] loginId;
	public long hubUniqueId;
	public byte level;
	public byte grade;
	public int iconId;
	public byte relationState;
	public FRIEND_DAILY_GIFT_INFO(){
		loginId = new char[23];
		Array.Clear(loginId, 0, 23);
	}
	
	/// <summary>
	/// The single-byte fields mean entries are not aligned to int boundaries. Each entry's length
	/// is whatever the six reads consume.
	/// </summary>
	public void ParseByteStream(ref byte[] stream, ref int pos)
	{
		CONVERT_DATA.StreamToChar(ref stream, ref pos, ref loginId, 23);
		CONVERT_DATA.StreamToLong(ref stream, ref pos, ref hubUniqueId);
		CONVERT_DATA.StreamToByte(ref stream, ref pos, ref level);
		CONVERT_DATA.StreamToByte(ref stream, ref pos, ref grade);
		CONVERT_DATA.StreamToInt(ref stream, ref pos, ref iconId);
		CONVERT_DATA.StreamToByte(ref stream, ref pos, ref relationState);
	}
}

/// <summary>
/// Request with no payload, answered by sGAME_ANS_FRIENDS_GIFT_INFO.
/// </summary>
public class sGAME_REQ_FRIENDS_GIFT_INFO : Interface.AsyncSocketClass
{
	public  sGAME_REQ_FRIENDS_GIFT_INFO(Interface.AsyncSocketErrorEventHandler handler) {
		OnError += handler;
	}
	public void MakeByteStream(Interface.CClient client)
	{
		int MAX_BUFF_SIZE = 10240;
		byte []sendBuff = new byte [ MAX_BUFF_SIZE ];
		int pos = 0;
		Array.Clear(sendBuff, 0, MAX_BUFF_SIZE);
		try
		{
			
			if( !client.Send(20000, pos, 21576, sendBuff) )
			{
				throw new Exception(CONVERT_DATA.STR_MAKEBYTESTREAM_ERROR);
			}
		}
		catch (Exception e)
		{
			Interface.AsyncSocketErrorEventArgs eventArg = new Interface.AsyncSocketErrorEventArgs(21576, e.ToString(), e);
			ErrorOccured(eventArg);
		}
	}
}

/// <summary>
/// Answer with 99 fixed friend entries followed by an int count.
/// </summary>
public class sGAME_ANS_FRIENDS_GIFT_INFO : Interface.AsyncSocketClass
{
	public byte ack;
	public ushort err;
	public FRIEND_DAILY_GIFT_INFO[] friendGiftInfo;
	public int recvDailyGiftCount;
	public  sGAME_ANS_FRIENDS_GIFT_INFO(Interface.AsyncSocketErrorEventHandler handler) {
		OnError += handler;
		// All 99 entries are created once and reused. Each parse overwrites every one of them.
		friendGiftInfo = new FRIEND_DAILY_GIFT_INFO[99];
		for (int i=0; i<99; i++)
		{
			friendGiftInfo[i] = new FRIEND_DAILY_GIFT_INFO();
		}
	}
	public void ParseByteStream(ref byte[] stream)
	{
		try
		{
			
			int pos = 0;
			CONVERT_DATA.StreamToByte(ref stream, ref pos, ref ack);
			CONVERT_DATA.StreamToUShort(ref stream, ref pos, ref err);
			// The loop bound is fixed at 99 and not taken from the stream, so the sender must
			// supply all 99 entries even when fewer friends exist.
			for (int i=0; i<99; i++)
			{
				friendGiftInfo[i].ParseByteStream(ref stream, ref pos);
			}
			// recvDailyGiftCount is read only after all 99 entries, so it does not limit how many
			// entries are parsed.
			CONVERT_DATA.StreamToInt(ref stream, ref pos, ref recvDailyGiftCount);
		}
		catch (Exception e)
		{
			Interface.AsyncSocketErrorEventArgs eventArg = new Interface.AsyncSocketErrorEventArgs(22590, e.ToString(), e);
			ErrorOccured(eventArg);
		}
	}
}

}
