/*
 * Decodes the reply to collecting money from all mail: ack and err, then three ints for received
 * GP, stars and chips. They are read in that fixed order from offset 0. A read that throws is
 * reported to ErrorOccured with code 22596, and earlier fields keep their new values.
 */
using System;
using Interface;


// 수신
namespace NetMessage
{

public class sGAME_ANS_RECV_ALL_MAIL_MONEY : AsyncSocketClass
{
	public byte 		ack;					// 응답결과
	public ushort		err;					// 오류코드0: 정상처리

	public int			recvGpMoney;			// 받은 GP
	public int			recvStarMoney;			// 받은 별
	public int			recvChip;				// 받은 칩


	public sGAME_ANS_RECV_ALL_MAIL_MONEY( AsyncSocketErrorEventHandler handler )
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

			CONVERT_DATA.StreamToInt( ref stream, ref pos, ref recvGpMoney );
			CONVERT_DATA.StreamToInt( ref stream, ref pos, ref recvStarMoney );
			CONVERT_DATA.StreamToInt( ref stream, ref pos, ref recvChip );
		}
		catch ( Exception ex )
		{
			AsyncSocketErrorEventArgs e = new AsyncSocketErrorEventArgs( 22596, ex.ToString(), ex );
			this.ErrorOccured( e );
		}
	}
}


}    // namespace NetMessage
