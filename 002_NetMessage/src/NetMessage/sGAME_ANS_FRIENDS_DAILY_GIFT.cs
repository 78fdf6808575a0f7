/*
 * Decodes the daily friend gift reply: ack then err, read from offset 0. A read that throws is
 * caught and reported to ErrorOccured with code 22592, so callers never see the exception.
 */
using System;
using Interface;

// 수신
namespace NetMessage
{

public class sGAME_ANS_FRIENDS_DAILY_GIFT : AsyncSocketClass
{

	public byte		ack;
	public ushort	err;

	public sGAME_ANS_FRIENDS_DAILY_GIFT( AsyncSocketErrorEventHandler handler )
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
		}
		catch ( Exception ex )
		{
			AsyncSocketErrorEventArgs e = new AsyncSocketErrorEventArgs( 22592, ex.ToString(), ex );
			this.ErrorOccured( e );
		}
	}
}


}    // namespace NetMessage
