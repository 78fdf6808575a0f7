using UnityEngine;

/// <summary>
/// The slope readout beside the ball's lie inset (AngleInfoRawImg keeps a place for it).
/// </summary>
public class UI_InfoBall_Angle : GuiControl
{
}
