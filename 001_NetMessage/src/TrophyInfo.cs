/// <summary>
/// One trophy of the friend info page: the trophy and whether the friend has it.
/// </summary>
public class TrophyInfo
{
	public int mTrophyId;
	public bool mActive;

	public TrophyInfo(int trophyId, bool active)
	{
		mTrophyId = trophyId;
		mActive = active;
	}
}
