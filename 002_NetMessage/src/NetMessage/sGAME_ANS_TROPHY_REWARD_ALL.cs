/*
 * Decodes the claim-all-trophies reply: ack, err, two bytes for received trophy count and type, an
 * int amount, then 50 TROPHY_INFO records read back to back. The records are allocated once and
 * refilled on each parse. Any exception goes to ErrorOccured with code 22601.
 */
using System;
using Interface;


// 수신
namespace NetMessage
{

public class sGAME_ANS_TROPHY_REWARD_ALL : AsyncSocketClass
{
	public byte 		ack;					// 응답결과
	public ushort		err;					// 오류코드0: 정상처리

	public byte			recvTrophySize;			// 실제 보상 받은 트로피 수
	public byte			recvType;				// 보상 받은 트로피 타입
	public int			recvTrophyRewardAmount;	// 보상 받은 앰블럼여제의 광휘 양
	public TROPHY_INFO[]	trophyInfo;				// 보상 받은 트로피 정보


	public sGAME_ANS_TROPHY_REWARD_ALL( AsyncSocketErrorEventHandler handler )
	{
		trophyInfo = new TROPHY_INFO[ 50 ];

		for ( int i = 0; i < 50; i++ )
		{
			trophyInfo[i] = new TROPHY_INFO();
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

			CONVERT_DATA.StreamToByte( ref stream, ref pos, ref recvTrophySize );
			CONVERT_DATA.StreamToByte( ref stream, ref pos, ref recvType );
			CONVERT_DATA.StreamToInt( ref stream, ref pos, ref recvTrophyRewardAmount );

			// All 50 records are read even when recvTrophySize is smaller, so the layout always
			// has 50 entries.
			for ( int i = 0; i < 50; i++ )
			{
				trophyInfo[i].ParseByteStream( ref stream, ref pos );
			}
		}
		catch ( Exception ex )
		{
			AsyncSocketErrorEventArgs e = new AsyncSocketErrorEventArgs( 22601, ex.ToString(), ex );
			this.ErrorOccured( e );
		}
	}
}


}    // namespace NetMessage
