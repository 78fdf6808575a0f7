/// <summary>
/// The key the server gave a single game, sent back to continue or finish it.
/// </summary>
public class sGameKey
{
    public sbyte[] singleGameKey = new sbyte[NetMessage.SIZE_DEFINE.MAX_SINGLE_GAME_KEY_LEN];
}
