/*
 * Requests claiming all trophies of one type: recvType is written as one byte into a new buffer
 * and sent as id 21587 with pos as the length. A false Send is thrown and caught locally, then
 * reported with code 21587.
 */
using System;
using Interface;


// 발신
namespace NetMessage
{

public class sGAME_REQ_TROPHY_REWARD_ALL : AsyncSocketClass
{
	public byte			recvType;			// 보상 받을 트로피 타입

	public sGAME_REQ_TROPHY_REWARD_ALL( AsyncSocketErrorEventHandler handler )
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
			CONVERT_DATA.ByteToStream( ref stream, ref pos, recvType );

			if ( client.Send( 20000, pos, 21587, stream ) == false )
			{
				throw ( new Exception( CONVERT_DATA.STR_MAKEBYTESTREAM_ERROR ));
			}
		}
		catch ( Exception ex )
		{
			AsyncSocketErrorEventArgs e = new AsyncSocketErrorEventArgs( 21587, ex.ToString(), ex );
			this.ErrorOccured( e );
		}
	}
}


}    // namespace NetMessage
