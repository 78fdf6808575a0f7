/// <summary>
/// An easing function: the value between start and end at value (0 to 1).
/// </summary>
public delegate float aniActionType(float start, float end, float value);
