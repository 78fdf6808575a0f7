/*
 * Plain data holder grouping an id, nick, key, score and eScore.
 */
using UnityEngine;

public class CelebrateListData
{
    public ushort nUniqueId;
    public string strNick;
    public string strNatinalKey;
    public int nScore;
    public NetMessage.eSCORE eScore;
}
