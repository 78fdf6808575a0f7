using gs;
/// <summary>
/// 각 팀 플레이어의 정보를 저장하는 클래스
/// </summary>
public class TeamMatchData
{
	/// <summary>
	/// No fields or behaviour. The class is empty.
	/// </summary>
	public TeamMatchData()
	{

	}
}
