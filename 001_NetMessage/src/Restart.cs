using System.Collections.Generic;
using NetMessage;

/// <summary>
/// What a single game needs to go on after it was left: its key, the hole results and the
/// items used so far.
/// </summary>
public class Restart
{
    public sGameKey m_kSingleGameKey = new sGameKey();
    public List<HoleResult> m_listHoleResult = new List<HoleResult>();
    public ItemInGameUseRecord m_kUseItemRecord = new ItemInGameUseRecord();
}
