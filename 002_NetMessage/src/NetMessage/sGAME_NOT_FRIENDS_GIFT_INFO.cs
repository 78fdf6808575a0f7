/*
 * Decodes a gift info notice that has no ack or err header. A FRIEND_DAILY_GIFT_INFO record starts
 * at offset 0, and an int daily gift count follows it on the same cursor. Failures reach
 * ErrorOccured with code 23245.
 */
using System;
using Interface;


// 수신
namespace NetMessage
{

public class sGAME_NOT_FRIENDS_GIFT_INFO : AsyncSocketClass
{

	public FRIEND_DAILY_GIFT_INFO	friendGiftInfo;			// 친구선물 정보
	public int						recvDailyGiftCount;		// 수신가능 일일선물 카운트
	
	public sGAME_NOT_FRIENDS_GIFT_INFO( AsyncSocketErrorEventHandler handler )
	{
		OnError += new AsyncSocketErrorEventHandler( handler );

		friendGiftInfo = new FRIEND_DAILY_GIFT_INFO();
	}

	public void ParseByteStream( ref byte[] stream )
	{
		int pos = 0;

		try
		{
			friendGiftInfo.ParseByteStream( ref stream, ref pos );

			CONVERT_DATA.StreamToInt( ref stream, ref pos, ref recvDailyGiftCount );
		}
		catch ( Exception ex )
		{
			AsyncSocketErrorEventArgs e = new AsyncSocketErrorEventArgs( 23245, ex.ToString(), ex );
			this.ErrorOccured( e );
		}
	}
}


}    // namespace NetMessage
