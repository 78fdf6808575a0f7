using System.Collections.Generic;

/// <summary>
/// The emoticons a screen offers and where its emoticon board stands.
/// </summary>
public class EmotionPosInfo
{
    public enum EMTION_STATE
    {
        eMULTI_LOBBY,
        eMULTI_PVP_LOBBY,
    }

    public EMTION_STATE _eState;
    public float _fPosX;
    public float _fPosY;
    public List<int> _listEmotions = new List<int>();
}
