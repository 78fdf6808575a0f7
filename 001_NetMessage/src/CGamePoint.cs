/*
 * Holds a shot-result type and the points CRewardData gives it on a course.
 */
using gs;

public class CGamePoint
{
	public GPSHOTRESULTTYPE type;
	public int gamepoint;

	public CGamePoint( int courseindex, GPSHOTRESULTTYPE gpshotresulttype )
	{
		type = gpshotresulttype;
		gamepoint = CRewardData.Instance.GetGPShotResultPoint( courseindex, type );
	}
}
