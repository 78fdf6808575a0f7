using UnityEngine;

/// <summary>
/// Ambient light colours: one for the lobby and, per course, one for sunny and one for shady
/// places in a round (index 0 is the default course).
/// </summary>
public class CLightSetting
{
    public Color Ambient_OutGame = new Color(0.5f, 0.5f, 0.5f, 1f);
    public Color[] Ambient_InGame_SunnyPlace = { new Color(0.6f, 0.6f, 0.6f, 1f) };
    public Color[] Ambient_InGame_ShadyPlace = { new Color(0.4f, 0.4f, 0.4f, 1f) };
}
