/*
 * Sends a login-ID check: the fixed 23-char loginId is written into a fresh 10240-byte buffer, and
 * the resulting pos is passed to Send as the length with id 21586. A false Send or a write error
 * is reported to ErrorOccured under 21586.
 */
using System;
using Interface;


// 발신
namespace NetMessage
{

public class sGAME_REQ_CHECK_LOGINID : AsyncSocketClass
{

	public char[]	loginId;

	public sGAME_REQ_CHECK_LOGINID( AsyncSocketErrorEventHandler handler )
	{
		loginId = new char[ 23 ];
		Array.Clear( loginId, 0, 23 );

		OnError += new AsyncSocketErrorEventHandler( handler );
	}		

	public void MakeByteStream( CClient client )
	{
		byte[] stream = new byte[ 10240 ];
		int pos = 0;

		Array.Clear( stream, 0, 10240 );

		try
		{
			CONVERT_DATA.CharToStream( ref stream, ref pos, loginId, 23 );			

			if ( client.Send( 20000, pos, 21586, stream ) == false )
			{
				throw ( new Exception( CONVERT_DATA.STR_MAKEBYTESTREAM_ERROR ));
			}
		}
		catch ( Exception ex )
		{
			AsyncSocketErrorEventArgs e = new AsyncSocketErrorEventArgs( 21586, ex.ToString(), ex );
			this.ErrorOccured( e );
		}
	}
}


}    // namespace NetMessage
