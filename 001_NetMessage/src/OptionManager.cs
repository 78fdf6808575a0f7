/*
 * Keeps one COption as the live settings. The constructor reads it from PlayerPrefs and Save
 * writes it back, each key being "Option_" plus the setting's name. Load and Save only move values
 * between PlayerPrefs and m_kCurOption, so a caller must call Apply to push them into the BGM,
 * effect sound, localization and unit managers. Booleans are stored as ints and volumes as
 * invariant-culture strings.
 */
using UnityEngine;

/// <summary>
/// Keeps the player's settings on the device (PlayerPrefs) and applies them to the sound, the texts
/// and the units; the old GUI option screen is kept while it is open.
/// </summary>
public class OptionManager : Singleton<OptionManager>
{
    /// <summary>
    /// Public and mutable; Load overwrites its fields in place rather than replacing the object.
    /// </summary>
    public COption m_kCurOption = new COption();

    public UI_OptionBG mOptionMain = null;

    private const string KEY = "Option_";

    public OptionManager()
    {
        // This only loads. Apply is not called here, so sound and language stay as they are until
        // a caller applies the settings.
        Load();
    }

    public NetMessage.eLANGUAGE_CODE GetCurrentLocale()
    {
        return m_kCurOption.m_eLocale;
    }

    /// <summary>
    /// Reads the kept settings; a language never chosen is the device's.
    /// </summary>
    public void Load()
    {
        // Each getter takes the field's current value as its default, so a key never saved keeps
        // the value COption started with.
        COption o = m_kCurOption;
        o.m_eLocale = (NetMessage.eLANGUAGE_CODE)PlayerPrefs.GetInt(KEY + "Locale", (int)CUtil.Instance.GetDeviceLanguage());
        o.m_bBGM = GetBool("BGM", o.m_bBGM);
        o.m_bEffectSound = GetBool("EffectSound", o.m_bEffectSound);
        o.m_fBGMVolume = GetFloat("BGMVolume", o.m_fBGMVolume);
        o.m_fSEVolume = GetFloat("SEVolume", o.m_fSEVolume);
        o.m_bPush = GetBool("Push", o.m_bPush);
        o.m_bInGamePush = GetBool("InGamePush", o.m_bInGamePush);
        o.m_bInviteNotice = GetBool("InviteNotice", o.m_bInviteNotice);
        o.m_bPerfectShotEffect = GetBool("PerfectShotEffect", o.m_bPerfectShotEffect);
        o.m_bPerfectShotText = GetBool("PerfectShotText", o.m_bPerfectShotText);
        o.m_bShotGuide = GetBool("ShotGuide", o.m_bShotGuide);
        o.m_bGaugeType = GetBool("GaugeType", o.m_bGaugeType);
    }

    public void Save()
    {
        COption o = m_kCurOption;
        PlayerPrefs.SetInt(KEY + "Locale", (int)o.m_eLocale);
        SetBool("BGM", o.m_bBGM);
        SetBool("EffectSound", o.m_bEffectSound);
        SetFloat("BGMVolume", o.m_fBGMVolume);
        SetFloat("SEVolume", o.m_fSEVolume);
        SetBool("Push", o.m_bPush);
        SetBool("InGamePush", o.m_bInGamePush);
        SetBool("InviteNotice", o.m_bInviteNotice);
        SetBool("PerfectShotEffect", o.m_bPerfectShotEffect);
        SetBool("PerfectShotText", o.m_bPerfectShotText);
        SetBool("ShotGuide", o.m_bShotGuide);
        SetBool("GaugeType", o.m_bGaugeType);
        // Writes the values set above to disk right away, instead of leaving that to Unity's own
        // later write.
        PlayerPrefs.Save();
    }

    /// <summary>
    /// Puts the kept settings in force: the music and effect sounds, the language of the texts and
    /// the units.
    /// </summary>
    public void Apply()
    {
        Singleton<BGMManager>.Instance.Mute = !m_kCurOption.m_bBGM;
        Singleton<BGMManager>.Instance.Volume = m_kCurOption.m_fBGMVolume;
        Singleton<EffectSoundManager>.Instance.Mute = !m_kCurOption.m_bEffectSound;
        Singleton<EffectSoundManager>.Instance.Volume = m_kCurOption.m_fSEVolume;
        // The localization index is the locale enum's integer value.
        Singleton<LocalizedMgr>.Instance.LocalIndex = (int)m_kCurOption.m_eLocale;
        Singleton<CUnitManager>.Instance.SetOption(m_kCurOption.m_eLocale);
    }

    private bool GetBool(string name, bool defaultValue)
    {
        // Any non-zero stored int reads as true, so a stored 2 also gives true.
        return PlayerPrefs.GetInt(KEY + name, defaultValue ? 1 : 0) != 0;
    }

    private void SetBool(string name, bool value)
    {
        PlayerPrefs.SetInt(KEY + name, value ? 1 : 0);
    }

    private float GetFloat(string name, float defaultValue)
    {
        float value;
        // A missing key gives the empty string, which fails to parse and returns defaultValue, as
        // any unparsable text does.
        string str = PlayerPrefs.GetString(KEY + name, string.Empty);
        return float.TryParse(str, System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out value) ? value : defaultValue;
    }

    private void SetFloat(string name, float value)
    {
        // The "R" format with invariant culture keeps the value exact and its decimal point a dot
        // on every device locale, so 0.75 is written "0.75", never "0,75", and GetFloat can read
        // it back.
        PlayerPrefs.SetString(KEY + name, value.ToString("R", System.Globalization.CultureInfo.InvariantCulture));
    }
}
