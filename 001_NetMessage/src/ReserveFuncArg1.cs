/// <summary>
/// ScheduleMgr callback taking one int.
/// </summary>
public delegate void ReserveFuncArg1(int arg1);
