/*
 * Decodes a friend's match record reply. After ack and err, the same cursor is handed to
 * FRIEND_MATCH_INFO, which reads five ints in field order. The response owns one record, created
 * in its constructor and overwritten on each parse. Failures anywhere, including inside the
 * record, reach ErrorOccured with code 22594.
 */
using System;
using Interface;


// 수신
namespace NetMessage
{

public class FRIEND_MATCH_INFO
{

	public int		pvpTotalWin;		// PVP 경기(3세트) 승리 수
	public int		pvpTotalLose;		// PVP 경기(3세트) 패배 수
	public int		pvpLadderPoint;		// PVP 경기(3세트) 래더 포인트(레이팅)
	public int		worldRankWin;		// 세계 랭킹전 승리 수
	public int		grandChampionWin;	// 그랜드 챔피언전 승리 수


	public FRIEND_MATCH_INFO()
	{

	}

	/// <summary>
	/// Has no try/catch of its own: it advances the caller's pos and lets any exception rise to the
	/// caller's catch.
	/// </summary>
	public void ParseByteStream( ref byte[] stream, ref int pos )
	{
		CONVERT_DATA.StreamToInt( ref stream, ref pos, ref pvpTotalWin );
		CONVERT_DATA.StreamToInt( ref stream, ref pos, ref pvpTotalLose );
		CONVERT_DATA.StreamToInt( ref stream, ref pos, ref pvpLadderPoint );
		CONVERT_DATA.StreamToInt( ref stream, ref pos, ref worldRankWin );
		CONVERT_DATA.StreamToInt( ref stream, ref pos, ref grandChampionWin );
	}

}



public class sGAME_ANS_FRIEND_MATCH_INFO : AsyncSocketClass
{

	public byte		ack;
	public ushort	err;

	public FRIEND_MATCH_INFO	matchInfo;

	public sGAME_ANS_FRIEND_MATCH_INFO( AsyncSocketErrorEventHandler handler )
	{
		OnError += new AsyncSocketErrorEventHandler( handler );

		matchInfo = new FRIEND_MATCH_INFO();
	}

	public void ParseByteStream( ref byte[] stream )
	{
		int pos = 0;

		try
		{
			CONVERT_DATA.StreamToByte( ref stream, ref pos, ref ack );
			CONVERT_DATA.StreamToUShort( ref stream, ref pos, ref err );

			matchInfo.ParseByteStream( ref stream, ref pos );
		}
		catch ( Exception ex )
		{
			AsyncSocketErrorEventArgs e = new AsyncSocketErrorEventArgs( 22594, ex.ToString(), ex );
			this.ErrorOccured( e );
		}
	}
}


}    // namespace NetMessage
