/*
 * Decodes a page of sent-mail entries: ack, err and a mailCount byte, then exactly three
 * SENDMAILINFO records parsed back to back with the shared cursor. Each record reads a mail id, a
 * hub id, a 23-char recipient login id, 200 chars of content, a timestamp and attachment data. The
 * three records are allocated once and overwritten on every parse. A failure at any point reaches
 * ErrorOccured with code 22597.
 */
using System;
using Interface;


// 수신
namespace NetMessage
{

public class SENDMAILINFO
{

	public double			mailUniqueId;		// 메일 UniqueId
	public long				recvHubUniqueId;	// 받는 사람의 HubUniqueID
	public char[]			recvLoginId;		// 받는 사람의 LoginID
	public char[]			content;			// 메시지 내용	

	public DBTIMESTAMP		sendDate;			// 보낸 일자

	public ATTACHITEMINFO	attachItemInfo;		// 첨부 아이템 정보

	/// <summary>
	/// Array sizes must equal the lengths that ParseByteStream passes to StreamToChar, which are 23
	/// and 200.
	/// </summary>
	public SENDMAILINFO()
	{
		recvLoginId = new char[23];
		Array.Clear( recvLoginId, 0, 23 );

		content = new char[200];
		Array.Clear( content, 0, 200 );
		
		sendDate = new DBTIMESTAMP();
		attachItemInfo = new ATTACHITEMINFO();
	}

	public void ParseByteStream( ref byte[] stream, ref int pos )
	{
		CONVERT_DATA.StreamToDouble( ref stream, ref pos, ref mailUniqueId );
		CONVERT_DATA.StreamToLong( ref stream, ref pos, ref recvHubUniqueId );
		CONVERT_DATA.StreamToChar( ref stream, ref pos, ref recvLoginId, 23 );
		CONVERT_DATA.StreamToChar( ref stream, ref pos, ref content, 200 );

		sendDate.ParseByteStream( ref stream, ref pos );

		attachItemInfo.ParseByteStream( ref stream, ref pos );
	}
}


public class sGAME_ANS_SEND_MAIL_INFO : AsyncSocketClass
{

	public byte		ack;
	public ushort	err;

	public byte			mailCount;

	public SENDMAILINFO[]  sendMailInfo;


	public sGAME_ANS_SEND_MAIL_INFO( AsyncSocketErrorEventHandler handler )
	{
		sendMailInfo = new SENDMAILINFO[ 3 ];

		for ( int i = 0; i < 3; i++ )
		{
			sendMailInfo[i] = new SENDMAILINFO();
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

			CONVERT_DATA.StreamToByte( ref stream, ref pos, ref mailCount );

			// Always reads three records whatever mailCount holds, so the stream has a fixed
			// three-entry block.
			for ( int i = 0; i < 3; i++ )
			{
				sendMailInfo[i].ParseByteStream( ref stream, ref pos );
			}
		}
		catch ( Exception ex )
		{
			AsyncSocketErrorEventArgs e = new AsyncSocketErrorEventArgs( 22597, ex.ToString(), ex );
			this.ErrorOccured( e );
		}
	}
}


}    // namespace NetMessage
