/*
 * Requests the mail list: the reload flag is written as a single byte, and the buffer is sent as
 * id 21584 with pos as the length. A write error or a false Send is reported through ErrorOccured
 * with code 21584.
 */
using System;
using Interface;


// 발신
namespace NetMessage
{

public class sGAME_REQ_TINY_MAILINFO : AsyncSocketClass
{
	public byte			reload;							// 전부 다시 받을 것이지 플래그

	public sGAME_REQ_TINY_MAILINFO( AsyncSocketErrorEventHandler handler )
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
			CONVERT_DATA.ByteToStream( ref stream, ref pos, reload );

			if ( client.Send( 20000, pos, 21584, stream ) == false )
			{
				throw ( new Exception( CONVERT_DATA.STR_MAKEBYTESTREAM_ERROR ));
			}
		}
		catch ( Exception ex )
		{
			AsyncSocketErrorEventArgs e = new AsyncSocketErrorEventArgs( 21584, ex.ToString(), ex );
			this.ErrorOccured( e );
		}
	}
}


}    // namespace NetMessage
