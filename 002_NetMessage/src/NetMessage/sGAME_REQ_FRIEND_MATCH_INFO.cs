/*
 * Requests a friend's match record by writing only targetHubUniqueId as a long and sending the
 * buffer as id 21580 with pos as its length. A false result from Send or a write exception goes to
 * ErrorOccured with code 21580.
 */
using System;
using Interface;

// 발신
namespace NetMessage
{

public class sGAME_REQ_FRIEND_MATCH_INFO : AsyncSocketClass
{

	public long		targetHubUniqueId;

	public sGAME_REQ_FRIEND_MATCH_INFO( AsyncSocketErrorEventHandler handler )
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

			if ( client.Send( 20000, pos, 21580, stream ) == false )
			{
				throw ( new Exception( CONVERT_DATA.STR_MAKEBYTESTREAM_ERROR ));
			}
		}
		catch ( Exception ex )
		{
			AsyncSocketErrorEventArgs e = new AsyncSocketErrorEventArgs( 21580, ex.ToString(), ex );
			this.ErrorOccured( e );
		}
	}
}


}    // namespace NetMessage
