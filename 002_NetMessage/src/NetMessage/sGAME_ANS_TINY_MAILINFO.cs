/*
 * Decodes the mail list reply: ack, err and a count byte, then 99 TINYMAILINFO entries parsed in
 * sequence with one cursor. The entries are created once in the constructor and reused on each
 * parse. Errors go to ErrorOccured with code 22598.
 */
using System;
using Interface;

// 수신
namespace NetMessage
{

public class sGAME_ANS_TINY_MAILINFO : AsyncSocketClass
{

	public byte		ack;
	public ushort	err;

	public byte		count;							// 메일 개수	

	public TINYMAILINFO[]  mailInfo;


	public sGAME_ANS_TINY_MAILINFO( AsyncSocketErrorEventHandler handler )
	{
		mailInfo = new TINYMAILINFO[ 99 ];

		for ( int i = 0; i < 99; i++ )
		{
			mailInfo[i] = new TINYMAILINFO();
		}

		OnError += new AsyncSocketErrorEventHandler( handler );
	}

	public void ParseByteStream( ref byte[] stream )
	{
		int pos = 0;

		try
		{
			CONVERT_DATA.StreamToByte( ref stream, ref pos, ref ack );
			CONVERT_DATA.StreamToUShort( ref stream, ref pos, ref err );

			CONVERT_DATA.StreamToByte( ref stream, ref pos, ref count );

			// The loop runs 99 times regardless of count.
			for ( int i = 0; i < 99; i++ )
			{
				mailInfo[i].ParseByteStream( ref stream, ref pos );
			}
		}
		catch ( Exception ex )
		{
			AsyncSocketErrorEventArgs e = new AsyncSocketErrorEventArgs( 22598, ex.ToString(), ex );
			this.ErrorOccured( e );
		}
	}
}


}    // namespace NetMessage
