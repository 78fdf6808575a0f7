/*
 * Decodes the delete-all-mail reply, which holds just ack followed by err from offset 0. If either
 * read throws, the exception goes to ErrorOccured with code 22599 and the method returns normally.
 */
using System;
using Interface;


// 수신
namespace NetMessage
{

public class sGAME_ANS_DELETE_MAIL_ALL : AsyncSocketClass
{
	public byte 		ack;					// 응답결과
	public ushort		err;					// 오류코드0: 정상처리

	public sGAME_ANS_DELETE_MAIL_ALL( AsyncSocketErrorEventHandler handler )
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
			AsyncSocketErrorEventArgs e = new AsyncSocketErrorEventArgs( 22599, ex.ToString(), ex );
			this.ErrorOccured( e );
		}
	}
}


}    // namespace NetMessage
