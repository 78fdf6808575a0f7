/// <summary>
/// ScheduleMgr callback taking an image and an int.
/// </summary>
public delegate void ReserveFuncTexInfoArg(TexInfo arg1, int arg2);
