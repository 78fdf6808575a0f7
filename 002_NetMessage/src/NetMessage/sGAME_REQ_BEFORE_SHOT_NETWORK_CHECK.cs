/*
 * Sends a request with an empty body. Nothing is written, so pos stays 0 and Send gets a length of
 * 0 with message id 21581. A false result from Send is turned into an exception and reported under
 * that same id.
 */
using System;
using Interface;


// 발신
namespace NetMessage
{

public class sGAME_REQ_BEFORE_SHOT_NETWORK_CHECK : AsyncSocketClass
{

	public sGAME_REQ_BEFORE_SHOT_NETWORK_CHECK( AsyncSocketErrorEventHandler handler )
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
			if ( client.Send( 20000, pos, 21581, stream ) == false )
			{
				throw ( new Exception( CONVERT_DATA.STR_MAKEBYTESTREAM_ERROR ));
			}
		}
		catch ( Exception ex )
		{
			AsyncSocketErrorEventArgs e = new AsyncSocketErrorEventArgs( 21581, ex.ToString(), ex );
			this.ErrorOccured( e );
		}
	}
}


}    // namespace NetMessage
