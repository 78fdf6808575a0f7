/// <summary>
/// One hole cup choice of the practice map settings: its toggle.
/// </summary>
[System.Serializable]
public class FreeRoundingMapSet_HoleCup
{
	public UnityEngine.UI.Toggle mToggle;
}
