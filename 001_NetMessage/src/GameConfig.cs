/// <summary>
/// EventTest makes the event tables use their test rows; a released game uses the live rows.
/// </summary>
public class GameConfig
{
	public bool EventTest = false;
}
