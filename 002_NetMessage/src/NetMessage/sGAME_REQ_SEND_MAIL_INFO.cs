/*
 * Requests a page of sent mail: pageIndex is written as an int into a fresh 10240-byte buffer and
 * sent as id 21583 with the written length. Any failure, including a false Send, reaches
 * ErrorOccured under 21583.
 */
using System;
using Interface;


// 발신
namespace NetMessage
{

public class sGAME_REQ_SEND_MAIL_INFO : AsyncSocketClass
{
	public int		pageIndex;			// 현재 페이지

	public sGAME_REQ_SEND_MAIL_INFO( AsyncSocketErrorEventHandler handler )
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
			CONVERT_DATA.IntToStream( ref stream, ref pos, pageIndex );

			if ( client.Send( 20000, pos, 21583, stream ) == false )
			{
				throw ( new Exception( CONVERT_DATA.STR_MAKEBYTESTREAM_ERROR ));
			}
		}
		catch ( Exception ex )
		{
			AsyncSocketErrorEventArgs e = new AsyncSocketErrorEventArgs( 21583, ex.ToString(), ex );
			this.ErrorOccured( e );
		}
	}
}


}    // namespace NetMessage
