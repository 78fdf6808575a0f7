/*
 * Decodes a login-ID check reply: ack and err, then a hub unique id, a fixed 23-char login id, an
 * icon id, grade and level. All are read in that order with one shared cursor. A failed read goes
 * to ErrorOccured with code 22600, and fields read before it keep their new values.
 */
using System;
using Interface;

// 수신
namespace NetMessage
{

public class sGAME_ANS_CHECK_LOGINID : AsyncSocketClass
{
	public byte		ack;
	public ushort	err;

	public long		hubUniqueId;
	public char[]	loginId;

	public int		iconId;				// 아이콘 아이디
	public byte		grade;				// 현재 그레이드
	public byte		level;				// 현재 레벨

	public sGAME_ANS_CHECK_LOGINID( AsyncSocketErrorEventHandler handler )
	{
		OnError += new AsyncSocketErrorEventHandler( handler );

		// Sized to 23 to match the fixed 23-char field that ParseByteStream reads into it.
		loginId = new char[ 23 ];
		Array.Clear( loginId, 0, 23 );
	}

	public void ParseByteStream( ref byte[] stream )
	{
		int pos = 0;

		try
		{
			CONVERT_DATA.StreamToByte( ref stream, ref pos, ref ack );
			CONVERT_DATA.StreamToUShort( ref stream, ref pos, ref err );

			CONVERT_DATA.StreamToLong( ref stream, ref pos, ref hubUniqueId );
			CONVERT_DATA.StreamToChar( ref stream, ref pos, ref loginId, 23 );

			CONVERT_DATA.StreamToInt( ref stream, ref pos, ref iconId );
			CONVERT_DATA.StreamToByte( ref stream, ref pos, ref grade );
			CONVERT_DATA.StreamToByte( ref stream, ref pos, ref level );
		}
		catch ( Exception ex )
		{
			AsyncSocketErrorEventArgs e = new AsyncSocketErrorEventArgs( 22600, ex.ToString(), ex );
			this.ErrorOccured( e );
		}
	}
}


}    // namespace NetMessage
