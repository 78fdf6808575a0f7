using UnityEngine;

/// <summary>
/// The quarter view that looks from behind the ball at the aimed target, registered as a camera
/// state of its own.
/// </summary>
public class TargetQuarterViewCamera : QuarterViewCamera
{
}
