/// <summary>
/// ScheduleMgr callback taking two ints.
/// </summary>
public delegate void ReserveFuncArg2(int arg1, int arg2);
