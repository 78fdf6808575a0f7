/*
 * Sends a daily gift to a friend. Only targetHubUniqueId is written, as a long, and Send then gets
 * the written length and id 21578. A false Send is rethrown as an exception and, like write
 * errors, reported under 21578.
 */
using System;
using Interface;


// 발신
namespace NetMessage
{

public class sGAME_REQ_FRIENDS_DAILY_GIFT : AsyncSocketClass
{

	public long		targetHubUniqueId;

	public sGAME_REQ_FRIENDS_DAILY_GIFT( AsyncSocketErrorEventHandler handler )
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

			if ( client.Send( 20000, pos, 21578, stream ) == false )
			{
				throw ( new Exception( CONVERT_DATA.STR_MAKEBYTESTREAM_ERROR ));
			}
		}
		catch ( Exception ex )
		{
			AsyncSocketErrorEventArgs e = new AsyncSocketErrorEventArgs( 21578, ex.ToString(), ex );
			this.ErrorOccured( e );
		}
	}
}


}    // namespace NetMessage
