/*
 * These classes each describe one network message as public fields. The REQ classes write their
 * fields in a fixed order into a new zeroed 10240-byte buffer through CONVERT_DATA helpers, then
 * pass it to CClient.Send with two message numbers and the body length in nOffset. The ANS and NOT
 * classes read a received byte array from offset 0 back into their fields in the same fixed order,
 * and nested structures parse themselves on the shared offset. Each constructor subscribes the
 * given handler to OnError. Exceptions in parsing or sending are reported through ErrorOccured
 * with a per-class number and are not rethrown.
 */
using System;
using System.Net.Sockets;
using Interface;

namespace NetMessage
{
	/// <summary>
	/// Reply that holds only a status pair: an ack byte followed by an err ushort.
	/// </summary>
	public class sGAME_ANS_SEND_EMOTICON_TO_USER  : AsyncSocketClass
	{
		public byte ack;
		public ushort err;

		/// <summary>
		/// Adds the caller's handler to the OnError event inherited from AsyncSocketClass, so a
		/// failed parse reaches that handler instead of the caller's stack.
		/// </summary>
		public sGAME_ANS_SEND_EMOTICON_TO_USER(AsyncSocketErrorEventHandler handler)
		{
			OnError += handler;
		}

		/// <summary>
		/// Reading starts at offset 0, so stream must begin at this message's first field and not
		/// at any header.
		/// </summary>
		public void ParseByteStream(ref byte [] stream)
		{			
			int nOffset = 0;

			try                             
            {
                // Each helper reads at nOffset and advances it through the ref parameter, so the
                // order of these calls defines the wire layout; swapping two lines misreads every
                // later field.
                CONVERT_DATA.StreamToByte(ref stream, ref nOffset, ref ack);
				CONVERT_DATA.StreamToUShort(ref stream, ref nOffset, ref err);


            }
            catch (System.Exception e)
            {
                // If the stream is too short, fields read before the failure keep their new values
                // and later ones keep their previous values. The error goes out with code 22321
                // and the full exception text.
                AsyncSocketErrorEventArgs e0 = new AsyncSocketErrorEventArgs(22321,e.ToString(),e);
                ErrorOccured(e0);
            }
		}

	}

	/// <summary>
	/// Notification with six numbers read back to back. drink is a ushort placed between the int
	/// fields, so its width decides where paidGpMoney and paidStar begin.
	/// </summary>
	public class sGAME_NOT_CHEAT_MONEY  : AsyncSocketClass
	{
		public int gpMoney;
		public int star;
		public int coin;
		public ushort drink;
		public int paidGpMoney;
		public int paidStar;

		public sGAME_NOT_CHEAT_MONEY(AsyncSocketErrorEventHandler handler)
		{
			OnError += handler;
		}

		public void ParseByteStream(ref byte [] stream)
		{			
			int nOffset = 0;

			try                             
            {
                CONVERT_DATA.StreamToInt(ref stream, ref nOffset, ref gpMoney);
				CONVERT_DATA.StreamToInt(ref stream, ref nOffset, ref star);
				CONVERT_DATA.StreamToInt(ref stream, ref nOffset, ref coin);
				CONVERT_DATA.StreamToUShort(ref stream, ref nOffset, ref drink);


				CONVERT_DATA.StreamToInt(ref stream, ref nOffset, ref paidGpMoney);
				CONVERT_DATA.StreamToInt(ref stream, ref nOffset, ref paidStar);
            }
            catch (System.Exception e)
            {
                AsyncSocketErrorEventArgs e0 = new AsyncSocketErrorEventArgs(23067,e.ToString(),e);
                ErrorOccured(e0);
            }
		}

	}

	/// <summary>
	/// Level byte followed by two ushort point counters, read in that order.
	/// </summary>
	public class sGAME_NOT_CHEAT_LEVELUP  : AsyncSocketClass
	{
		public byte level;
		public ushort abtPoint;
		public ushort skillPoint;

		public sGAME_NOT_CHEAT_LEVELUP(AsyncSocketErrorEventHandler handler)
		{
			OnError += handler;
		}

		public void ParseByteStream(ref byte [] stream)
		{			
			int nOffset = 0;

			try                             
            {
                CONVERT_DATA.StreamToByte(ref stream, ref nOffset, ref level);
				CONVERT_DATA.StreamToUShort(ref stream, ref nOffset, ref abtPoint);
				CONVERT_DATA.StreamToUShort(ref stream, ref nOffset, ref skillPoint);


            }
            catch (System.Exception e)
            {
                AsyncSocketErrorEventArgs e0 = new AsyncSocketErrorEventArgs(23069,e.ToString(),e);
                ErrorOccured(e0);
            }
		}

	}

	/// <summary>
	/// Notification whose abt part is a fixed run of four shorts placed between exp and abtPoint.
	/// </summary>
	public class sGAME_NOT_CHEAT_INITLEVEL  : AsyncSocketClass
	{
		public byte level;
		public int exp;
		public short [] abt;
		public ushort abtPoint;
		public ushort skillPoint;

		public sGAME_NOT_CHEAT_INITLEVEL(AsyncSocketErrorEventHandler handler)
		{
			// abt must exist before parsing because each abt[i] is passed by ref. The size 4 here
			// must match the loop bound in ParseByteStream.
			abt = new short[4];
			Array.Clear(abt,0,4);
			OnError += handler;
		}

		public void ParseByteStream(ref byte [] stream)
		{			
			int nOffset = 0;

			try                             
            {
                CONVERT_DATA.StreamToByte(ref stream, ref nOffset, ref level);
				CONVERT_DATA.StreamToInt(ref stream, ref nOffset, ref exp);
				// Exactly four shorts are read. If this bound grew past the array size, abt[4]
				// would throw IndexOutOfRangeException, and that would be reported as 23068 after
				// the first four values were already stored.
				for(int i=0;i< 4;i++)
				{
					CONVERT_DATA.StreamToShort(ref stream, ref nOffset, ref abt[i]);
				}
				CONVERT_DATA.StreamToUShort(ref stream, ref nOffset, ref abtPoint);
				CONVERT_DATA.StreamToUShort(ref stream, ref nOffset, ref skillPoint);


            }
            catch (System.Exception e)
            {
                AsyncSocketErrorEventArgs e0 = new AsyncSocketErrorEventArgs(23068,e.ToString(),e);
                ErrorOccured(e0);
            }
		}

	}

	/// <summary>
	/// One-byte notification; a zero-length stream makes the read fail, and the failure is reported
	/// as 23135.
	/// </summary>
	public class sGAME_NOT_CHEAT_GRADE  : AsyncSocketClass
	{
		public byte grade;

		public sGAME_NOT_CHEAT_GRADE(AsyncSocketErrorEventHandler handler)
		{
			OnError += handler;
		}

		public void ParseByteStream(ref byte [] stream)
		{			
			int nOffset = 0;

			try                             
            {
                CONVERT_DATA.StreamToByte(ref stream, ref nOffset, ref grade);


            }
            catch (System.Exception e)
            {
                AsyncSocketErrorEventArgs e0 = new AsyncSocketErrorEventArgs(23135,e.ToString(),e);
                ErrorOccured(e0);
            }
		}

	}

	/// <summary>
	/// Single int notification, reported as 23071 on failure.
	/// </summary>
	public class sGAME_NOT_CHEAT_EXP  : AsyncSocketClass
	{
		public int exp;

		public sGAME_NOT_CHEAT_EXP(AsyncSocketErrorEventHandler handler)
		{
			OnError += handler;
		}

		public void ParseByteStream(ref byte [] stream)
		{			
			int nOffset = 0;

			try                             
            {
                CONVERT_DATA.StreamToInt(ref stream, ref nOffset, ref exp);


            }
            catch (System.Exception e)
            {
                AsyncSocketErrorEventArgs e0 = new AsyncSocketErrorEventArgs(23071,e.ToString(),e);
                ErrorOccured(e0);
            }
		}

	}

	/// <summary>
	/// Outgoing message whose only field is a 128-byte text buffer that the caller fills before
	/// calling MakeByteStream.
	/// </summary>
	public class sGAME_REQ_CHEAT_STATE  : AsyncSocketClass
	{
		public byte [] text;

		public sGAME_REQ_CHEAT_STATE(AsyncSocketErrorEventHandler handler)
		{
            // Zeroing the buffer means any bytes the caller leaves unset are sent as zeros.
            text = new byte[128];
            Array.Clear(text, 0, 128);
			OnError += handler;
		}
		/// <summary>
		/// Builds the body and sends it in one call. After the writes, nOffset holds the body
		/// length, and that value is passed to Send.
		/// </summary>
		public void MakeByteStream(CClient client)
		{
			// A new buffer on each call, so calls on the same instance share no output state; only
			// the first nOffset bytes count as the body.
			byte [] stream = new byte[10240];	
			int nOffset = 0;

			Array.Clear(stream,0,10240);

			try
			{
				// The length is fixed at 128 whatever the text holds, so the body layout does not
				// depend on content.
				CONVERT_DATA.MultiByteToStream(ref stream, ref nOffset, this.text,128);

				// The third Send argument, 21306, matches the code used in the catch below, so a
				// report can be matched to this message. A false return is turned into an
				// exception so it takes the same reporting path as a write failure.
				if (false == client.Send(20000, nOffset, 21306, stream))
					throw new System.Exception(CONVERT_DATA.STR_MAKEBYTESTREAM_ERROR);
			}
			catch (System.Exception e)
			{
				AsyncSocketErrorEventArgs e0 = new AsyncSocketErrorEventArgs(21306,e.ToString(),e);
				ErrorOccured(e0);
			}
		}

	}

	/// <summary>
	/// Reply with ack, err and a 128-byte text read into the array the constructor allocates.
	/// </summary>
	public class sGAME_ANS_CHEAT_STATE  : AsyncSocketClass
	{
		public byte ack;
		public ushort err;
		public byte [] text;

		public sGAME_ANS_CHEAT_STATE(AsyncSocketErrorEventHandler handler)
		{
            text = new byte[128];
            Array.Clear(text, 0, 128);
			OnError += handler;
		}


		public void ParseByteStream(ref byte [] stream)
		{			
			int nOffset = 0;

			try                             
            {
                CONVERT_DATA.StreamToByte(ref stream, ref nOffset, ref ack);
				CONVERT_DATA.StreamToUShort(ref stream, ref nOffset, ref err);
				// Reads a fixed 128 bytes after the three status bytes, whatever the text content.
				CONVERT_DATA.StreamToMultiByte(ref stream, ref nOffset, ref text,128);


            }
            catch (System.Exception e)
            {
                AsyncSocketErrorEventArgs e0 = new AsyncSocketErrorEventArgs(22322,e.ToString(),e);
                ErrorOccured(e0);
            }
		}

	}

	/// <summary>
	/// Message with no body: ParseByteStream reads nothing and leaves all state unchanged.
	/// </summary>
	public class sGAME_NOT_COMPLETE_PACKET  : AsyncSocketClass
	{

		public sGAME_NOT_COMPLETE_PACKET(AsyncSocketErrorEventHandler handler)
		{
			OnError += handler;
		}

		public void ParseByteStream(ref byte [] stream)
		{			
			try                             
            {


            }
            catch (System.Exception e)
            {
                AsyncSocketErrorEventArgs e0 = new AsyncSocketErrorEventArgs(23227,e.ToString(),e);
                ErrorOccured(e0);
            }
		}

	}

	/// <summary>
	/// Notification whose whole body is one ANNOUNCE_INFO. It is created in the constructor so it
	/// is never null when parsing.
	/// </summary>
	public class sGAME_NOT_ANNOUNCE  : AsyncSocketClass
	{
		public ANNOUNCE_INFO announceInfo;

		public sGAME_NOT_ANNOUNCE(AsyncSocketErrorEventHandler handler)
		{
			announceInfo = new ANNOUNCE_INFO();
			OnError += handler;
		}

		public void ParseByteStream(ref byte [] stream)
		{			
			int nOffset = 0;

			try                             
            {
                // nOffset is passed by ref, so the nested type reads from offset 0 and advances
                // the same cursor it would share with any following fields.
                announceInfo.ParseByteStream(ref stream, ref nOffset);


            }
            catch (System.Exception e)
            {
                AsyncSocketErrorEventArgs e0 = new AsyncSocketErrorEventArgs(23197,e.ToString(),e);
                ErrorOccured(e0);
            }
		}

	}

	/// <summary>
	/// Request carrying a type byte then a uint key, written in that order.
	/// </summary>
	public class sGAME_REQ_CELEB_SERV_ALARM  : AsyncSocketClass
	{
		public byte type;
		public uint key;

		public sGAME_REQ_CELEB_SERV_ALARM(AsyncSocketErrorEventHandler handler)
		{
			OnError += handler;
		}
		public void MakeByteStream(CClient client)
		{
			byte [] stream = new byte[10240];	
			int nOffset = 0;

			Array.Clear(stream,0,10240);

			try
			{
				CONVERT_DATA.ByteToStream(ref stream, ref nOffset, type);
				CONVERT_DATA.UIntToStream(ref stream, ref nOffset, key);

				// Sent with message number 21309; a failure report uses the same number.
				if (false == client.Send(20000, nOffset, 21309, stream))
					throw new System.Exception(CONVERT_DATA.STR_MAKEBYTESTREAM_ERROR);
			}
			catch (System.Exception e)
			{
				AsyncSocketErrorEventArgs e0 = new AsyncSocketErrorEventArgs(21309,e.ToString(),e);
				ErrorOccured(e0);
			}
		}

	}

	/// <summary>
	/// Reply with ack and err, then rewardType, rewardCount and resultGp. The offsets of the last
	/// three depend on the two status fields before them.
	/// </summary>
	public class sGAME_ANS_CELEB_SERV_ALARM  : AsyncSocketClass
	{
		public byte ack;
		public ushort err;
		public byte rewardType;
		public int rewardCount;
		public int resultGp;

		public sGAME_ANS_CELEB_SERV_ALARM(AsyncSocketErrorEventHandler handler)
		{			
			OnError += handler;
		}


		public void ParseByteStream(ref byte [] stream)
		{			
			int nOffset = 0;

			try                             
            {
                CONVERT_DATA.StreamToByte(ref stream, ref nOffset, ref ack);
				CONVERT_DATA.StreamToUShort(ref stream, ref nOffset, ref err);
				CONVERT_DATA.StreamToByte(ref stream, ref nOffset, ref rewardType);
				CONVERT_DATA.StreamToInt(ref stream, ref nOffset, ref rewardCount);
				CONVERT_DATA.StreamToInt(ref stream, ref nOffset, ref resultGp);


            }
            catch (System.Exception e)
            {
                AsyncSocketErrorEventArgs e0 = new AsyncSocketErrorEventArgs(22325,e.ToString(),e);
                ErrorOccured(e0);
            }
		}

	}

	/// <summary>
	/// Login request made of three fixed-width byte buffers of 32, 128 and 8 bytes. It is the only
	/// message in this file sent with 10000 as the first Send argument instead of 20000.
	/// </summary>
	public class sAUTH_REQ_LOGIN_AUTH_KAKAO  : AsyncSocketClass
	{
		public byte [] userId;
		public byte [] accessToken;
		public byte [] sdkVer;

		public sAUTH_REQ_LOGIN_AUTH_KAKAO(AsyncSocketErrorEventHandler handler)
		{
            // These sizes must equal the lengths passed in MakeByteStream. If a buffer were
            // shorter than its length, the write would fail and be reported as 11002.
            userId = new byte[32];
            accessToken = new byte[128];
            sdkVer = new byte[8];
            Array.Clear(userId, 0, 32);
            Array.Clear(accessToken, 0, 128);
            Array.Clear(sdkVer, 0, 8);
			OnError += handler;
		}
		public void MakeByteStream(CClient client)
		{
			byte [] stream = new byte[10240];	
			int nOffset = 0;

			Array.Clear(stream,0,10240);

			try
			{
				// Written back to back with fixed lengths, so the body layout does not depend on
				// how much of each buffer the caller filled; unfilled bytes stay zero from the
				// constructor.
				CONVERT_DATA.MultiByteToStream(ref stream, ref nOffset, this.userId,32);
				CONVERT_DATA.MultiByteToStream(ref stream, ref nOffset, this.accessToken,128);
				CONVERT_DATA.MultiByteToStream(ref stream, ref nOffset, this.sdkVer,8);

				if (false == client.Send(10000, nOffset, 11002, stream))
					throw new System.Exception(CONVERT_DATA.STR_MAKEBYTESTREAM_ERROR);
			}
			catch (System.Exception e)
			{
				AsyncSocketErrorEventArgs e0 = new AsyncSocketErrorEventArgs(11002,e.ToString(),e);
				ErrorOccured(e0);
			}
		}

	}

	/// <summary>
	/// Reply read in order as ack, err, a 32-byte authKey, a uint securityKey and a withDraw byte;
	/// it is reported as 12002 on failure.
	/// </summary>
	public class sAUTH_ANS_LOGIN_AUTH_KAKAO  : AsyncSocketClass
	{
		public byte ack;
		public ushort err;
		public byte [] authKey;
		public uint securityKey;
		public byte withDraw;

		public sAUTH_ANS_LOGIN_AUTH_KAKAO(AsyncSocketErrorEventHandler handler)
		{
            authKey = new byte[32];
            Array.Clear(authKey, 0, 32);
			OnError += handler;
		}


		public void ParseByteStream(ref byte [] stream)
		{			
			int nOffset = 0;

			try                             
            {
                CONVERT_DATA.StreamToByte(ref stream, ref nOffset, ref ack);
				CONVERT_DATA.StreamToUShort(ref stream, ref nOffset, ref err);
				CONVERT_DATA.StreamToMultiByte(ref stream, ref nOffset, ref authKey,32);
				CONVERT_DATA.StreamToUInt(ref stream, ref nOffset, ref securityKey);
				CONVERT_DATA.StreamToByte(ref stream, ref nOffset, ref withDraw);


            }
            catch (System.Exception e)
            {
                AsyncSocketErrorEventArgs e0 = new AsyncSocketErrorEventArgs(12002,e.ToString(),e);
                ErrorOccured(e0);
            }
		}

	}

	/// <summary>
	/// Request carrying a count and a fixed table of 100 long friend identifiers.
	/// </summary>
	public class sGAME_REQ_FRIENDS_INFO_KAKAO  : AsyncSocketClass
	{
		public int friendCount;
		public long [] friendList;

		public sGAME_REQ_FRIENDS_INFO_KAKAO(AsyncSocketErrorEventHandler handler)
		{
			OnError += handler;
			// Cleared so that slots the caller never sets are sent as zero.
			friendList = new long[100];
			Array.Clear(friendList,0,100);
		}
		public void MakeByteStream(CClient client)
		{
			byte [] stream = new byte[10240];	
			int nOffset = 0;

			Array.Clear(stream,0,10240);

			try
			{
				CONVERT_DATA.IntToStream(ref stream, ref nOffset, this.friendCount);
				// The loop always writes all 100 entries, not friendCount entries, so the body is
				// always one int plus 100 longs. For example, with friendCount 3, slots 3 to 99
				// still go out, holding zero unless set.
				for(int i=0;i< 100;i++)
				{
					CONVERT_DATA.LongToStream(ref stream, ref nOffset, this.friendList[i]);
				}


				if (false == client.Send(20000, nOffset, 21312, stream))
					throw new System.Exception(CONVERT_DATA.STR_MAKEBYTESTREAM_ERROR);
			}
			catch (System.Exception e)
			{
				AsyncSocketErrorEventArgs e0 = new AsyncSocketErrorEventArgs(21312,e.ToString(),e);
				ErrorOccured(e0);
			}
		}

	}

	/// <summary>
	/// Reply with ack and err, then a RANK_INFO that parses itself on the shared offset.
	/// </summary>
	public class sGAME_ANS_FRIENDS_INFO_KAKAO  : AsyncSocketClass
	{
		public byte ack;
		public ushort err;
		public RANK_INFO myRankInfo;

		public sGAME_ANS_FRIENDS_INFO_KAKAO(AsyncSocketErrorEventHandler handler)
		{
			myRankInfo = new RANK_INFO();
			OnError += handler;
		}


		public void ParseByteStream(ref byte [] stream)
		{			
			int nOffset = 0;

			try                             
            {
                CONVERT_DATA.StreamToByte(ref stream, ref nOffset, ref ack);
				CONVERT_DATA.StreamToUShort(ref stream, ref nOffset, ref err);
				myRankInfo.ParseByteStream(ref stream, ref nOffset);


            }
            catch (System.Exception e)
            {
                AsyncSocketErrorEventArgs e0 = new AsyncSocketErrorEventArgs(22328,e.ToString(),e);
                ErrorOccured(e0);
            }
		}

	}

	/// <summary>
	/// Notification with a count followed by a fixed block of 30 FRIEND_ADDITIONAL_INFO_KAKAO
	/// entries.
	/// </summary>
	public class sGAME_NOT_FRIENDS_INFO_KAKAO  : AsyncSocketClass
	{
		public int friendCount;
		public FRIEND_ADDITIONAL_INFO_KAKAO [] friendInfos;

		public sGAME_NOT_FRIENDS_INFO_KAKAO(AsyncSocketErrorEventHandler handler)
		{
			// Every slot is constructed up front because parsing calls an instance method on each.
			// A null slot would throw NullReferenceException, which would be reported as 23231.
			friendInfos = new FRIEND_ADDITIONAL_INFO_KAKAO[30];
			for(int i = 0 ;i < 30;i++)
			{
				friendInfos[i] = new FRIEND_ADDITIONAL_INFO_KAKAO();
			}
			OnError += handler;
		}


		public void ParseByteStream(ref byte [] stream)
		{			
			int nOffset = 0;

			try                             
            {
                CONVERT_DATA.StreamToInt(ref stream, ref nOffset, ref friendCount);
				// All 30 entries are read whatever friendCount holds, so friendCount does not
				// change how many bytes are consumed.
				for(int i=0;i< 30;i++)
				{
					friendInfos[i].ParseByteStream(ref stream, ref nOffset);
				}


            }
            catch (System.Exception e)
            {
                AsyncSocketErrorEventArgs e0 = new AsyncSocketErrorEventArgs(23231,e.ToString(),e);
                ErrorOccured(e0);
            }
		}

	}

	/// <summary>
	/// Request with no fields: nOffset stays 0, so Send receives length 0 and the all-zero buffer.
	/// </summary>
	public class sGAME_REQ_FRIEND_RECOMMEND_LIST_KAKAO  : AsyncSocketClass
	{

		public sGAME_REQ_FRIEND_RECOMMEND_LIST_KAKAO(AsyncSocketErrorEventHandler handler)
		{
			OnError += handler;
		}
		public void MakeByteStream(CClient client)
		{
			byte [] stream = new byte[10240];	
			int nOffset = 0;

			Array.Clear(stream,0,10240);

			try
			{


				// Message number 21313 with an empty body.
				if (false == client.Send(20000, nOffset, 21313, stream))
					throw new System.Exception(CONVERT_DATA.STR_MAKEBYTESTREAM_ERROR);
			}
			catch (System.Exception e)
			{
				AsyncSocketErrorEventArgs e0 = new AsyncSocketErrorEventArgs(21313,e.ToString(),e);
				ErrorOccured(e0);
			}
		}

	}

	/// <summary>
	/// Reply with ack, err, an update flag byte and friendCount, followed by exactly three
	/// FRIEND_INFO_KAKAO entries.
	/// </summary>
	public class sGAME_ANS_FRIEND_RECOMMEND_LIST_KAKAO  : AsyncSocketClass
	{
		public byte ack;
		public ushort err;
		public byte friendRecommendUpdate;
		public int friendCount;
		public FRIEND_INFO_KAKAO [] friendRecommendList;

		public sGAME_ANS_FRIEND_RECOMMEND_LIST_KAKAO(AsyncSocketErrorEventHandler handler)
		{
			// The count of 3 must match the parse loop; each slot must be non-null before parsing.
			friendRecommendList = new FRIEND_INFO_KAKAO[3];
			for(int i = 0 ;i < 3;i++)
			{
				friendRecommendList[i] = new FRIEND_INFO_KAKAO();
			}
			OnError += handler;
		}


		public void ParseByteStream(ref byte [] stream)
		{			
			int nOffset = 0;

			try                             
            {
                CONVERT_DATA.StreamToByte(ref stream, ref nOffset, ref ack);
				CONVERT_DATA.StreamToUShort(ref stream, ref nOffset, ref err);
				CONVERT_DATA.StreamToByte(ref stream, ref nOffset, ref friendRecommendUpdate);
				CONVERT_DATA.StreamToInt(ref stream, ref nOffset, ref friendCount);
				for(int i=0;i< 3;i++)
				{
					friendRecommendList[i].ParseByteStream(ref stream, ref nOffset);
				}


            }
            catch (System.Exception e)
            {
                AsyncSocketErrorEventArgs e0 = new AsyncSocketErrorEventArgs(22329,e.ToString(),e);
                ErrorOccured(e0);
            }
		}

	}

	/// <summary>
	/// Request with no fields, sent as 21314 with length 0.
	/// </summary>
	public class sGAME_REQ_FRIEND_REQUEST_LIST_KAKAO  : AsyncSocketClass
	{

		public sGAME_REQ_FRIEND_REQUEST_LIST_KAKAO(AsyncSocketErrorEventHandler handler)
		{
			OnError += handler;
		}
		public void MakeByteStream(CClient client)
		{
			byte [] stream = new byte[10240];	
			int nOffset = 0;

			Array.Clear(stream,0,10240);

			try
			{


				if (false == client.Send(20000, nOffset, 21314, stream))
					throw new System.Exception(CONVERT_DATA.STR_MAKEBYTESTREAM_ERROR);
			}
			catch (System.Exception e)
			{
				AsyncSocketErrorEventArgs e0 = new AsyncSocketErrorEventArgs(21314,e.ToString(),e);
				ErrorOccured(e0);
			}
		}

	}

	/// <summary>
	/// Reply with the same header shape as the recommend-list reply but a fixed block of 49
	/// FRIEND_INFO_KAKAO entries.
	/// </summary>
	public class sGAME_ANS_FRIEND_REQUEST_LIST_KAKAO  : AsyncSocketClass
	{
		public byte ack;
		public ushort err;
		public byte friendRequestUpdate;
		public int friendCount;
		public FRIEND_INFO_KAKAO [] friendRequestList;

		public sGAME_ANS_FRIEND_REQUEST_LIST_KAKAO(AsyncSocketErrorEventHandler handler)
		{
			friendRequestList = new FRIEND_INFO_KAKAO[49];
			for(int i = 0 ;i < 49;i++)
			{
				friendRequestList[i] = new FRIEND_INFO_KAKAO();
			}
			OnError += handler;
		}


		public void ParseByteStream(ref byte [] stream)
		{			
			int nOffset = 0;

			try                             
            {
                CONVERT_DATA.StreamToByte(ref stream, ref nOffset, ref ack);
				CONVERT_DATA.StreamToUShort(ref stream, ref nOffset, ref err);
				CONVERT_DATA.StreamToByte(ref stream, ref nOffset, ref friendRequestUpdate);
				CONVERT_DATA.StreamToInt(ref stream, ref nOffset, ref friendCount);
				// The bound 49 must match the constructor's array size. All 49 entries are read
				// whatever friendCount holds.
				for(int i=0;i< 49;i++)
				{
					friendRequestList[i].ParseByteStream(ref stream, ref nOffset);
				}


            }
            catch (System.Exception e)
            {
                AsyncSocketErrorEventArgs e0 = new AsyncSocketErrorEventArgs(22330,e.ToString(),e);
                ErrorOccured(e0);
            }
		}

	}

	/// <summary>
	/// Notification whose body is a single FRIEND_INFO_KAKAO read from offset 0.
	/// </summary>
	public class sGAME_NOT_FRIEND_REQUEST_KAKAO  : AsyncSocketClass
	{
		public FRIEND_INFO_KAKAO friendRequestInfo;

		public sGAME_NOT_FRIEND_REQUEST_KAKAO(AsyncSocketErrorEventHandler handler)
		{
			friendRequestInfo = new FRIEND_INFO_KAKAO();
			OnError += handler;
		}


		public void ParseByteStream(ref byte [] stream)
		{			
			int nOffset = 0;

			try                             
            {
                friendRequestInfo.ParseByteStream(ref stream, ref nOffset);


            }
            catch (System.Exception e)
            {
                AsyncSocketErrorEventArgs e0 = new AsyncSocketErrorEventArgs(23230,e.ToString(),e);
                ErrorOccured(e0);
            }
		}

	}

	/// <summary>
	/// Request carrying one long friendUid; it is sent as 21315.
	/// </summary>
	public class sGAME_REQ_FRIEND_ADD_KAKAO  : AsyncSocketClass
	{
		public long friendUid;

		public sGAME_REQ_FRIEND_ADD_KAKAO(AsyncSocketErrorEventHandler handler)
		{
			OnError += handler;
		}
		public void MakeByteStream(CClient client)
		{
			byte [] stream = new byte[10240];	
			int nOffset = 0;

			Array.Clear(stream,0,10240);

			try
			{
				CONVERT_DATA.LongToStream(ref stream, ref nOffset, this.friendUid);

				if (false == client.Send(20000, nOffset, 21315, stream))
					throw new System.Exception(CONVERT_DATA.STR_MAKEBYTESTREAM_ERROR);
			}
			catch (System.Exception e)
			{
				AsyncSocketErrorEventArgs e0 = new AsyncSocketErrorEventArgs(21315,e.ToString(),e);
				ErrorOccured(e0);
			}
		}

	}

	/// <summary>
	/// Reply with ack and err, then one FRIEND_ADDITIONAL_INFO_KAKAO, the same type used in the
	/// 30-slot notification.
	/// </summary>
	public class sGAME_ANS_FRIEND_ADD_KAKAO  : AsyncSocketClass
	{
		public byte ack;
		public ushort err;
		public FRIEND_ADDITIONAL_INFO_KAKAO friendInfo;

		public sGAME_ANS_FRIEND_ADD_KAKAO(AsyncSocketErrorEventHandler handler)
		{
			friendInfo = new FRIEND_ADDITIONAL_INFO_KAKAO();
			OnError += handler;
		}


		public void ParseByteStream(ref byte [] stream)
		{			
			int nOffset = 0;

			try                             
            {
                CONVERT_DATA.StreamToByte(ref stream, ref nOffset, ref ack);
				CONVERT_DATA.StreamToUShort(ref stream, ref nOffset, ref err);
				friendInfo.ParseByteStream(ref stream, ref nOffset);


            }
            catch (System.Exception e)
            {
                AsyncSocketErrorEventArgs e0 = new AsyncSocketErrorEventArgs(22331,e.ToString(),e);
                ErrorOccured(e0);
            }
		}

	}

	/// <summary>
	/// Same body layout as sGAME_REQ_FRIEND_ADD_KAKAO; the two differ only in the message number,
	/// 21316 here.
	/// </summary>
	public class sGAME_REQ_FRIEND_INVITE_KAKAO  : AsyncSocketClass
	{
		public long friendUid;

		public sGAME_REQ_FRIEND_INVITE_KAKAO(AsyncSocketErrorEventHandler handler)
		{
			OnError += handler;
		}
		public void MakeByteStream(CClient client)
		{
			byte [] stream = new byte[10240];	
			int nOffset = 0;

			Array.Clear(stream,0,10240);

			try
			{
				CONVERT_DATA.LongToStream(ref stream, ref nOffset, this.friendUid);

				if (false == client.Send(20000, nOffset, 21316, stream))
					throw new System.Exception(CONVERT_DATA.STR_MAKEBYTESTREAM_ERROR);
			}
			catch (System.Exception e)
			{
				AsyncSocketErrorEventArgs e0 = new AsyncSocketErrorEventArgs(21316,e.ToString(),e);
				ErrorOccured(e0);
			}
		}

	}

	/// <summary>
	/// Reply with ack and err followed by a long friendUid.
	/// </summary>
	public class sGAME_ANS_FRIEND_INVITE_KAKAO  : AsyncSocketClass
	{
		public byte ack;
		public ushort err;
		public long friendUid;

		public sGAME_ANS_FRIEND_INVITE_KAKAO(AsyncSocketErrorEventHandler handler)
		{
			OnError += handler;
		}


		public void ParseByteStream(ref byte [] stream)
		{			
			int nOffset = 0;

			try                             
            {
                CONVERT_DATA.StreamToByte(ref stream, ref nOffset, ref ack);
				CONVERT_DATA.StreamToUShort(ref stream, ref nOffset, ref err);
				CONVERT_DATA.StreamToLong(ref stream, ref nOffset, ref friendUid);


            }
            catch (System.Exception e)
            {
                AsyncSocketErrorEventArgs e0 = new AsyncSocketErrorEventArgs(22332,e.ToString(),e);
                ErrorOccured(e0);
            }
		}

	}

	/// <summary>
	/// Request with a single byte, thirdPartyInfo, sent as 21317.
	/// </summary>
	public class sGAME_REQ_THIRDPARTY_INFO  : AsyncSocketClass
	{
		public byte thirdPartyInfo;

		public sGAME_REQ_THIRDPARTY_INFO(AsyncSocketErrorEventHandler handler)
		{
			OnError += handler;
		}
		public void MakeByteStream(CClient client)
		{
			byte [] stream = new byte[10240];	
			int nOffset = 0;

			Array.Clear(stream,0,10240);

			try
			{
				CONVERT_DATA.ByteToStream(ref stream, ref nOffset, this.thirdPartyInfo);

				if (false == client.Send(20000, nOffset, 21317, stream))
					throw new System.Exception(CONVERT_DATA.STR_MAKEBYTESTREAM_ERROR);
			}
			catch (System.Exception e)
			{
				AsyncSocketErrorEventArgs e0 = new AsyncSocketErrorEventArgs(21317,e.ToString(),e);
				ErrorOccured(e0);
			}
		}

	}

	/// <summary>
	/// Status-only reply, ack then err, reported as 22333 on failure.
	/// </summary>
	public class sGAME_ANS_THIRDPARTY_INFO  : AsyncSocketClass
	{
		public byte ack;
		public ushort err;

		public sGAME_ANS_THIRDPARTY_INFO(AsyncSocketErrorEventHandler handler)
		{
			OnError += handler;
		}


		public void ParseByteStream(ref byte [] stream)
		{			
			int nOffset = 0;

			try                             
            {
                CONVERT_DATA.StreamToByte(ref stream, ref nOffset, ref ack);
				CONVERT_DATA.StreamToUShort(ref stream, ref nOffset, ref err);


            }
            catch (System.Exception e)
            {
                AsyncSocketErrorEventArgs e0 = new AsyncSocketErrorEventArgs(22333,e.ToString(),e);
                ErrorOccured(e0);
            }
		}

	}

	/// <summary>
	/// Request with a single byte, withDrawInfo, sent as 21318.
	/// </summary>
	public class sGAME_REQ_WITHDRAW_INFO  : AsyncSocketClass
	{
		public byte withDrawInfo;

		public sGAME_REQ_WITHDRAW_INFO(AsyncSocketErrorEventHandler handler)
		{
			OnError += handler;
		}
		public void MakeByteStream(CClient client)
		{
			byte [] stream = new byte[10240];	
			int nOffset = 0;

			Array.Clear(stream,0,10240);

			try
			{
				CONVERT_DATA.ByteToStream(ref stream, ref nOffset, this.withDrawInfo);

				if (false == client.Send(20000, nOffset, 21318, stream))
					throw new System.Exception(CONVERT_DATA.STR_MAKEBYTESTREAM_ERROR);
			}
			catch (System.Exception e)
			{
				AsyncSocketErrorEventArgs e0 = new AsyncSocketErrorEventArgs(21318,e.ToString(),e);
				ErrorOccured(e0);
			}
		}

	}

	/// <summary>
	/// Status-only reply, ack then err, reported as 22334 on failure.
	/// </summary>
	public class sGAME_ANS_WITHDRAW_INFO  : AsyncSocketClass
	{
		public byte ack;
		public ushort err;

		public sGAME_ANS_WITHDRAW_INFO(AsyncSocketErrorEventHandler handler)
		{
			OnError += handler;
		}


		public void ParseByteStream(ref byte [] stream)
		{			
			int nOffset = 0;

			try                             
            {
                CONVERT_DATA.StreamToByte(ref stream, ref nOffset, ref ack);
				CONVERT_DATA.StreamToUShort(ref stream, ref nOffset, ref err);


            }
            catch (System.Exception e)
            {
                AsyncSocketErrorEventArgs e0 = new AsyncSocketErrorEventArgs(22334,e.ToString(),e);
                ErrorOccured(e0);
            }
		}

	}

	/// <summary>
	/// Request with no fields; only the message number 21319 distinguishes it.
	/// </summary>
	public class sGAME_REQ_EVENTBAR_INFO  : AsyncSocketClass
	{

		public sGAME_REQ_EVENTBAR_INFO(AsyncSocketErrorEventHandler handler)
		{
			OnError += handler;
		}
		public void MakeByteStream(CClient client)
		{
			byte [] stream = new byte[10240];	
			int nOffset = 0;

			Array.Clear(stream,0,10240);

			try
			{


				// nOffset is still 0 here, so the message goes out with an empty body.
				if (false == client.Send(20000, nOffset, 21319, stream))
					throw new System.Exception(CONVERT_DATA.STR_MAKEBYTESTREAM_ERROR);
			}
			catch (System.Exception e)
			{
				AsyncSocketErrorEventArgs e0 = new AsyncSocketErrorEventArgs(21319,e.ToString(),e);
				ErrorOccured(e0);
			}
		}

	}
}
