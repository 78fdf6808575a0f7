/*
 * Decodes the reply to an open-type change: ack, err and then a one-byte openType, read in that
 * order from offset 0. Read failures are reported through ErrorOccured with code 22593 rather than
 * thrown.
 */
using System;
using Interface;


// 수신
namespace NetMessage
{

public class sGAME_ANS_COURSE_RECORD_OPEN_TYPE_CHANGE : AsyncSocketClass
{

	public byte		ack;
	public ushort	err;

	public byte		openType;

	public sGAME_ANS_COURSE_RECORD_OPEN_TYPE_CHANGE( AsyncSocketErrorEventHandler handler )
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

			CONVERT_DATA.StreamToByte( ref stream, ref pos, ref openType );
		}
		catch ( Exception ex )
		{
			AsyncSocketErrorEventArgs e = new AsyncSocketErrorEventArgs( 22593, ex.ToString(), ex );
			this.ErrorOccured( e );
		}
	}
}


}    // namespace NetMessage
