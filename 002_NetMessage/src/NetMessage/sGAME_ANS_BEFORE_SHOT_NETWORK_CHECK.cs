/*
 * Decodes a reply that holds only an ack byte and an err ushort, read in that order from the start
 * of the buffer. A read that throws is passed to ErrorOccured with code 22595 rather than
 * rethrown.
 */
using System;
using Interface;


// 수신
namespace NetMessage
{

public class sGAME_ANS_BEFORE_SHOT_NETWORK_CHECK : AsyncSocketClass
{
	public byte		ack;
	public ushort	err;

	public sGAME_ANS_BEFORE_SHOT_NETWORK_CHECK( AsyncSocketErrorEventHandler handler )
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
			AsyncSocketErrorEventArgs e = new AsyncSocketErrorEventArgs( 22595, ex.ToString(), ex );
			this.ErrorOccured( e );
		}
	}
}


}    // namespace NetMessage
