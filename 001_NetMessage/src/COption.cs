/// <summary>
/// The player's settings: language, sound, notices and the in-round display options.
/// </summary>
public class COption
{
    public NetMessage.eLANGUAGE_CODE m_eLocale = NetMessage.eLANGUAGE_CODE.LOCALE_ENG;

    public bool m_bBGM = true;
    public bool m_bEffectSound = true;
    public float m_fBGMVolume = 1f;
    public float m_fSEVolume = 1f;

    public bool m_bPush = true;
    public bool m_bInGamePush = true;
    public bool m_bInviteNotice = true;

    public bool m_bPerfectShotEffect = true;
    public bool m_bPerfectShotText = true;
    public bool m_bShotGuide = true;
    // the bar gauge drawn in its second look
    public bool m_bGaugeType = false;
}
