/// <summary>
/// Old GUI: one button of the emoticon board; a click sends its emoticon to the room.
/// </summary>
public class UI_EmotionSendBtn : Gui2ImgBtn
{
    private int mEmotionId;

    public UI_EmotionSendBtn(GuiControl parent, int emotionId, TextureMgr.AlignOPT alignOpt, float marginx, float marginy)
        : base(parent, ImageName(emotionId), ImageName(emotionId), alignOpt, marginx, marginy)
    {
        mEmotionId = emotionId;
    }

    /// <summary>
    /// Static because it runs before the base constructor; an id with no icon info gives an empty
    /// image name for both states.
    /// </summary>
    private static string ImageName(int emotionId)
    {
        EmotionIconInfo info = Singleton<EmotionMgr>.Instance.GetEmotionIconInfo(emotionId);
        return (info != null) ? info._strImgName : string.Empty;
    }

    public override void ClickAction()
    {
        base.ClickAction();

        // The lock lives in EmotionMgr and is shared by every emoticon button, so only one send
        // goes out until something else clears it.
        if (Singleton<EmotionMgr>.Instance.bEmotionBtnLock)
            return;

        Singleton<EmotionMgr>.Instance.bEmotionBtnLock = true;
        Singleton<EmotionMgr>.Instance.nEmotionBtnClickIndex = mEmotionId;
        Singleton<CNetwork>.Instance.GAME_REQ_SEND_EMOTICON(mEmotionId);
    }
}
