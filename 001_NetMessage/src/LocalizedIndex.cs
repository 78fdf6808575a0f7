/// <summary>
/// Values of LocalizedMgr.LocalIndex, the language the texts are shown in.
/// </summary>
public static class LocalizedIndex
{
    public const int LocalIndex_KOR = 0;
}
