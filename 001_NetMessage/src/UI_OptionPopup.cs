/*
 * Each handler is wired to its controls. It reads their state into OptionManager's current
 * COption, puts the change in force and saves. OnReflesh goes the other way: on entering, it loads
 * every control from COption. OnLanguage differs from the others because it stores nothing. It
 * only sends a request when the dropdown picks a locale other than the stored one.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The uGUI option popup: sound on/off and volume, push, the in-round display options and the
/// language. Every change is kept at once (OptionManager) and put in force; a new language is
/// asked of the server, whose answer reloads the texts.
/// </summary>
public class UI_OptionPopup : UIBase
{
	public Toggle m_tglBGM;
	public Toggle m_tglEffectSound;
	public Toggle m_tglPush;
	public Toggle m_tglPerfectShotEffect;
	public Toggle m_tglPerfectShotText;
	public Toggle m_tglShotGuide;
	public Toggle m_tglGaugeType;
	public Slider m_sldBGM;
	public Slider m_sldEffectSound;
	public Dropdown m_ddLanguage;

	public override bool IsPopup { get { return true; } }

	public override void OnEnter()
	{
		base.OnEnter();
		OnReflesh();
	}

	public override void OnReflesh()
	{
		COption o = Singleton<OptionManager>.Instance.m_kCurOption;
		m_tglBGM.isOn = o.m_bBGM;
		m_tglEffectSound.isOn = o.m_bEffectSound;
		m_tglPush.isOn = o.m_bPush;
		m_tglPerfectShotEffect.isOn = o.m_bPerfectShotEffect;
		m_tglPerfectShotText.isOn = o.m_bPerfectShotText;
		m_tglShotGuide.isOn = o.m_bShotGuide;
		m_tglGaugeType.isOn = o.m_bGaugeType;
		m_sldBGM.value = o.m_fBGMVolume;
		m_sldEffectSound.value = o.m_fSEVolume;
		// The dropdown's item order must match the eLANGUAGE_CODE values, because the index is
		// cast to the enum here and back in OnLanguage.
		m_ddLanguage.value = (int)o.m_eLocale;
		base.OnReflesh();
	}

	public void OnBGM()
	{
		COption o = Singleton<OptionManager>.Instance.m_kCurOption;
		// Returns when the toggle already matches the stored value. If setting isOn in OnReflesh
		// raises this handler, the music is then not restarted or stopped again.
		if (o.m_bBGM == m_tglBGM.isOn)
			return;
		// Turning music on restarts it and turning it off stops it. Mute follows the toggle either
		// way.
		if (m_tglBGM.isOn) Singleton<BGMManager>.Instance.Restart();
		else Singleton<BGMManager>.Instance.Stop(false);
		Singleton<BGMManager>.Instance.Mute = !m_tglBGM.isOn;
		o.m_bBGM = m_tglBGM.isOn;
		Singleton<OptionManager>.Instance.Save();
	}

	public void OnEffectSound()
	{
		COption o = Singleton<OptionManager>.Instance.m_kCurOption;
		Singleton<EffectSoundManager>.Instance.Mute = !m_tglEffectSound.isOn;
		o.m_bEffectSound = m_tglEffectSound.isOn;
		Singleton<OptionManager>.Instance.Save();
	}

	/// <summary>
	/// Push off cancels the notices already scheduled first.
	/// </summary>
	public void OnPush()
	{
		bool bOn = m_tglPush.isOn;
		if (!bOn)
			Singleton<ScheduleMgr>.Instance.CancelAllLocalNotifications();
		Singleton<ScheduleMgr>.Instance.ApplyPushAgreeOption(bOn);
		Singleton<OptionManager>.Instance.m_kCurOption.m_bPush = bOn;
		Singleton<OptionManager>.Instance.Save();
	}

	public void OnDisplayOption()
	{
		COption o = Singleton<OptionManager>.Instance.m_kCurOption;
		o.m_bPerfectShotEffect = m_tglPerfectShotEffect.isOn;
		o.m_bPerfectShotText = m_tglPerfectShotText.isOn;
		o.m_bShotGuide = m_tglShotGuide.isOn;
		o.m_bGaugeType = m_tglGaugeType.isOn;
		Singleton<OptionManager>.Instance.Save();
	}

	public void OnVolume()
	{
		COption o = Singleton<OptionManager>.Instance.m_kCurOption;
		// Both sliders are read together, so moving either one stores and applies both volumes.
		o.m_fBGMVolume = m_sldBGM.value;
		o.m_fSEVolume = m_sldEffectSound.value;
		Singleton<BGMManager>.Instance.Volume = o.m_fBGMVolume;
		Singleton<EffectSoundManager>.Instance.Volume = o.m_fSEVolume;
		Singleton<OptionManager>.Instance.Save();
	}

	public void OnLanguage()
	{
		NetMessage.eLANGUAGE_CODE eLocale = (NetMessage.eLANGUAGE_CODE)m_ddLanguage.value;
		// Picking the locale that is already stored sends nothing.
		if (eLocale != Singleton<OptionManager>.Instance.m_kCurOption.m_eLocale)
			Singleton<CNetwork>.Instance.GAME_REQ_SELECT_LANGUAGE(eLocale);
	}

	public void OnClose()
	{
		Pop(false);
	}
}
