/// <summary>
/// Old GUI: builds the emoticon board of a multiplayer lobby from its EmotionPosInfo.
/// </summary>
public class EmotionUIMgr : Singleton<EmotionUIMgr>
{
    public void CreateEmotion2Bg(EmotionPosInfo info)
    {
        Singleton<EmotionMgr>.Instance.CurEmotionInfo = info;
        new UI_Emotion2Bg(GuiManager.Instance.Canvas, info);
    }
}
