/*
 * Requests collecting money from all mail of one mailbox: mailBoxType is written as one byte, and
 * the buffer is sent as id 21582 with pos as the length. A false return from Send becomes an
 * exception that is reported with code 21582.
 */
using System;
using Interface;


// 발신
namespace NetMessage
{

public class sGAME_REQ_RECV_ALL_MAIL_MONEY : AsyncSocketClass
{
	public byte			mailBoxType;			// 메일함 타입

	public sGAME_REQ_RECV_ALL_MAIL_MONEY( AsyncSocketErrorEventHandler handler )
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
			CONVERT_DATA.ByteToStream( ref stream, ref pos, mailBoxType );			

			if ( client.Send( 20000, pos, 21582, stream ) == false )
			{
				throw ( new Exception( CONVERT_DATA.STR_MAKEBYTESTREAM_ERROR ));
			}
		}
		catch ( Exception ex )
		{
			AsyncSocketErrorEventArgs e = new AsyncSocketErrorEventArgs( 21582, ex.ToString(), ex );
			this.ErrorOccured( e );
		}
	}
}


}    // namespace NetMessage
