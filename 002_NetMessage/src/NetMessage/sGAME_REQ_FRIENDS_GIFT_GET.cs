/*
 * Requests received friend gifts: the target hub id is written as a long, then getAllDailyGift as
 * a bool, in that order. The buffer is sent as id 21577 with pos as the length. Failures,
 * including Send returning false, are reported with code 21577.
 */
using System;
using Interface;


// 발신
namespace NetMessage
{

public class sGAME_REQ_FRIENDS_GIFT_GET : AsyncSocketClass
{

	public long		targetHubUniqueId;
	public bool		getAllDailyGift;

	public sGAME_REQ_FRIENDS_GIFT_GET( AsyncSocketErrorEventHandler handler )
	{
		OnError += new AsyncSocketErrorEventHandler( handler );
	}		

	public void MakeByteStream( CClient client )
	{
		byte[] stream = new byte[ 10240 ];
		int pos = 0;

		Array.Clear( stream, 0, 10240 );

		try
		{
			CONVERT_DATA.LongToStream( ref stream, ref pos, targetHubUniqueId );
			CONVERT_DATA.BoolToStream( ref stream, ref pos, getAllDailyGift );

			if ( client.Send( 20000, pos, 21577, stream ) == false )
			{
				throw ( new Exception( CONVERT_DATA.STR_MAKEBYTESTREAM_ERROR ));
			}
		}
		catch ( Exception ex )
		{
			AsyncSocketErrorEventArgs e = new AsyncSocketErrorEventArgs( 21577, ex.ToString(), ex );
			this.ErrorOccured( e );
		}
	}
}


}    // namespace NetMessage
