/// <summary>
/// ScheduleMgr callback taking any number of arguments.
/// </summary>
public delegate void ReserveFuncManyArg(params object[] aList);
