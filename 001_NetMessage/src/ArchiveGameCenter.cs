/// <summary>
/// Link to the platform achievement service; only the report result handler does any work.
/// </summary>
public class ArchiveGameCenter : Singleton< ArchiveGameCenter >
{
	/// <summary>
	/// GameCenter 초기화여부
	/// </summary>
	private bool _bGameCenterInit = true;

	/// <summary>
	/// 초기화
	/// </summary>
	public ArchiveGameCenter()
	{
	}

	/// <summary>
	/// 초기화
	/// </summary>
	public void Init()
	{
		// The flag starts true, so only the first Init call passes this check; every later call
		// returns at once.
		if( _bGameCenterInit == false )
		{
			return;
		}

		// Cleared here so a second Init cannot run the setup again.
		_bGameCenterInit = false;
	}

	/// <summary>
	/// 핸들 Authenticate
	/// </summary>
	private void HandleAuthenticate( bool success )
	{
	}

	/// <summary>
	/// 핸들 FriendLoaded
	/// </summary>
	private void HandleFriendLoaded( bool success )
	{
	}

	/// <summary>
	/// 핸들 Achievement
	/// </summary>
	private void HandleAchievement( UnityEngine.SocialPlatforms.IAchievement[] achievements )
	{
		// 별도의 처리 내용이 없음
	}

	/// <summary>
	/// Report progress
	/// </summary>
	public void ReportProgress( string achievementId, double progress )
	{
	}

	/// <summary>
	/// 핸들 ReportProgress
	/// </summary>
	private void HandleAchievementReport( bool success )
	{
		// 정보 로깅
		Singleton< LogManager >.Instance.Log( "====* Handle Achievement : success " + success );
	}

	/// <summary>
	/// 업적 정보 UI 보기
	/// </summary>
	public void ShowAchievements()
	{
	}
}
