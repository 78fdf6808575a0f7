/*
 * Decodes a membership notice with no ack or err header: a ushort item id at offset 0, then a
 * DBTIMESTAMP end date read by its own parser on the same cursor. Read failures reach ErrorOccured
 * with code 23246.
 */
using System;
using Interface;


// 수신
namespace NetMessage
{

public class sGAME_NOT_TERM_BASED_MEMBERSHIP_INFO : AsyncSocketClass
{

	public ushort		itemId;				// 아이템 인덱스
	public DBTIMESTAMP   endDate;			// 종료일
	
	public sGAME_NOT_TERM_BASED_MEMBERSHIP_INFO( AsyncSocketErrorEventHandler handler )
	{
		OnError += new AsyncSocketErrorEventHandler( handler );

		endDate = new DBTIMESTAMP();
	}

	public void ParseByteStream( ref byte[] stream )
	{
		int pos = 0;

		try
		{
			CONVERT_DATA.StreamToUShort( ref stream, ref pos, ref itemId );
			endDate.ParseByteStream( ref stream, ref pos );
		}
		catch ( Exception ex )
		{
			AsyncSocketErrorEventArgs e = new AsyncSocketErrorEventArgs( 23246, ex.ToString(), ex );
			this.ErrorOccured( e );
		}
	}
}


}    // namespace NetMessage
