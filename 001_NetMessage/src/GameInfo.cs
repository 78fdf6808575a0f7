/// <summary>
/// The game's run settings the data loading reads.
/// </summary>
public class GameInfo : Singleton<GameInfo>
{
	public GameConfig GameConfig = new GameConfig();
}
