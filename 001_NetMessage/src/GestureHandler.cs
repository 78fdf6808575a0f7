/// <summary>
/// Listener that GestureMgr calls with the gesture state that fired.
/// </summary>
public delegate void GestureHandler(GestureBase gesture);
