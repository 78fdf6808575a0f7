/// <summary>
/// Callback that ScheduleMgr runs once its delay has passed.
/// </summary>
public delegate void ReserveFunc();
