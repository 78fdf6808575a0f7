/*
 * Decodes the gift-receive reply: ack, err and then recvGiftCount as an int, all read with one
 * cursor that starts at 0. A read failure is handed to ErrorOccured with code 22591, and later
 * fields stay unchanged.
 */
using System;
using Interface;

// 수신
namespace NetMessage
{

public class sGAME_ANS_FRIENDS_GIFT_GET : AsyncSocketClass
{

	public byte		ack;
	public ushort	err;

	public int		recvGiftCount;

	public sGAME_ANS_FRIENDS_GIFT_GET( AsyncSocketErrorEventHandler handler )
	{
		OnError += new AsyncSocketErrorEventHandler( handler );
	}

	public void ParseByteStream( ref byte[] stream )
	{
		int pos = 0;

		try
		{
			CONVERT_DATA.StreamToByte( ref stream, ref pos, ref ack );
			CONVERT_DATA.StreamToUShort( ref stream, ref pos, ref err );

			CONVERT_DATA.StreamToInt( ref stream, ref pos, ref recvGiftCount );
		}
		catch ( Exception ex )
		{
			AsyncSocketErrorEventArgs e = new AsyncSocketErrorEventArgs( 22591, ex.ToString(), ex );
			this.ErrorOccured( e );
		}
	}
}


}    // namespace NetMessage
