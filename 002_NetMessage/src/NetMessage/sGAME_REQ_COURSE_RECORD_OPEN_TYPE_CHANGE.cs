/*
 * Sends an open-type change: openType is written as a single byte into a new 10240-byte buffer and
 * sent with id 21579, using pos as the length. A false return from Send becomes an exception, so
 * the single catch reports it under 21579.
 */
using System;
using Interface;


// 발신
namespace NetMessage
{

public class sGAME_REQ_COURSE_RECORD_OPEN_TYPE_CHANGE : AsyncSocketClass
{

	public byte		openType;

	public sGAME_REQ_COURSE_RECORD_OPEN_TYPE_CHANGE( AsyncSocketErrorEventHandler handler )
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
			CONVERT_DATA.ByteToStream( ref stream, ref pos, openType );

			if ( client.Send( 20000, pos, 21579, stream ) == false )
			{
				throw ( new Exception( CONVERT_DATA.STR_MAKEBYTESTREAM_ERROR ));
			}
		}
		catch ( Exception ex )
		{
			AsyncSocketErrorEventArgs e = new AsyncSocketErrorEventArgs( 21579, ex.ToString(), ex );
			this.ErrorOccured( e );
		}
	}
}


}    // namespace NetMessage
