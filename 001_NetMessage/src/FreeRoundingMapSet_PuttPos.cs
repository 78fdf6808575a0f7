/// <summary>
/// One putting distance choice (easy, normal, hard) of the practice map settings: its toggle.
/// </summary>
[System.Serializable]
public class FreeRoundingMapSet_PuttPos
{
	public UnityEngine.UI.Toggle mToggle;
}
