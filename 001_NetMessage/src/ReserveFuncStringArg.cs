/// <summary>
/// ScheduleMgr callback taking a string.
/// </summary>
public delegate void ReserveFuncStringArg(string strArg);
