/// <summary>
/// One emoticon of EmotionScript: its index, image and the sound played when it shows.
/// </summary>
public class EmotionIconInfo
{
    public int _nIndex;
    public string _strImgName = string.Empty;
    public string _strSoundName = string.Empty;
}
