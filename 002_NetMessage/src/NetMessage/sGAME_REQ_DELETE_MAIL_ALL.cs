/*
 * Sends a delete-all-mail request carrying one type byte, written at offset 0 of a fresh
 * 10240-byte buffer and sent as id 21585 with pos as the length. Write failures and a false Send
 * both reach ErrorOccured with code 21585.
 */
using System;
using Interface;

// 발신
namespace NetMessage
{

public class sGAME_REQ_DELETE_MAIL_ALL : AsyncSocketClass
{
	public byte			type;							// 모두 삭제할 타입 (TINYMAILINFO_TYPE_CATEGORY)

	public sGAME_REQ_DELETE_MAIL_ALL( AsyncSocketErrorEventHandler handler )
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
			CONVERT_DATA.ByteToStream( ref stream, ref pos, type );

			if ( client.Send( 20000, pos, 21585, stream ) == false )
			{
				throw ( new Exception( CONVERT_DATA.STR_MAKEBYTESTREAM_ERROR ));
			}
		}
		catch ( Exception ex )
		{
			AsyncSocketErrorEventArgs e = new AsyncSocketErrorEventArgs( 21585, ex.ToString(), ex );
			this.ErrorOccured( e );
		}
	}
}


}    // namespace NetMessage
