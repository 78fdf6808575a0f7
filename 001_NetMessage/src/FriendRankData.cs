/// <summary>
/// Extends the network friend rank record. The parameterless constructor sets courseIndex to 255,
/// the marker ExistRecordData reads as "no record". SetRankInfo copies course, tee, score and point
/// from either message type, plus uId only from FRIEND_RANK_INFO, and does nothing on null.
/// </summary>
public class FriendRankData : NetMessage.FRIEND_RANK_INFO
{	
	public FriendRankData() : base()
	{
		Init();
	}
	
	public FriendRankData( NetMessage.FRIEND_RANK_INFO pRankInfo )
	{
		SetRankInfo( pRankInfo );
	}

	public FriendRankData( NetMessage.RANK_INFO pRankInfo )
	{
		SetRankInfo( pRankInfo );
	}
	
	public void Init()
	{
		this.courseIndex	= 255;
		this.point			= 0;
		this.score			= 0;
		this.teePos			= 0;
	}
	
	public void	SetRankInfo( NetMessage.FRIEND_RANK_INFO pRankInfo )
	{
		if(pRankInfo == null)
			return;
		
		this.uId			= pRankInfo.uId;
		this.courseIndex	= pRankInfo.courseIndex;;
		this.teePos			= pRankInfo.teePos;
		this.score			= pRankInfo.score;
		this.point			= pRankInfo.point;
	}
	
	public void	SetRankInfo( NetMessage.RANK_INFO pRankInfo )
	{
		if(pRankInfo == null)
			return;
		
		this.courseIndex	= pRankInfo.courseIndex;;
		this.teePos			= pRankInfo.teePos;
		this.score			= pRankInfo.score;
		this.point			= pRankInfo.point;
	}
	
	public bool ExistRecordData() { return (this.courseIndex == 255) ? false : true; }
}
