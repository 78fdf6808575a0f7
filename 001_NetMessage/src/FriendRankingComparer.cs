using System.Collections.Generic;

/// <summary>
/// Orders friends for the weekly friend ranking: a record before no record, then the lower
/// weighted score, then the higher point total.
/// </summary>
public class FriendRankingComparer : IComparer<FriendData>
{
	public int Compare(FriendData x, FriendData y)
	{
		if (x == null || y == null)
			return (x == null) ? ((y == null) ? 0 : 1) : -1;

		bool xRecord = (x.rankInfo != null && x.rankInfo.ExistRecordData());
		bool yRecord = (y.rankInfo != null && y.rankInfo.ExistRecordData());
		if (xRecord != yRecord)
			return xRecord ? -1 : 1;
		if (xRecord == false)
			return 0;

		if (x.rankInfo.score != y.rankInfo.score)
			return x.rankInfo.score.CompareTo(y.rankInfo.score);
		return y.rankInfo.point.CompareTo(x.rankInfo.point);
	}
}
