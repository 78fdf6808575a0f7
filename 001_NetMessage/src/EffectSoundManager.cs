/*
 * Plays sound effects loaded from "Sound/Effect/", either as one-shots on a shared AudioSource or
 * as separate AudioSource components tracked so they can be stopped later. Each play call creates
 * the holder object when it is missing. Unity's null comparison also treats a destroyed object as
 * missing, so the holder is rebuilt after a scene unload destroys it. Mute stops every tracked
 * source and makes every play call return early. The Volume multiplier only affects sounds started
 * after it changes.
 */
using System;
using UnityEngine;
using System.Collections.Generic;

public class EffectSoundManager : Singleton<EffectSoundManager>
{
    GameObject m_Object;
    /// <summary>
    /// Shared source used only for one-shots; tracked sounds get their own components listed in
    /// m_lstSource.
    /// </summary>
    AudioSource m_kSource;

    bool m_bMute = false;
    System.Random m_kRandom = new System.Random();

    List<AudioSource> m_lstSource = new List<AudioSource>();

    float m_fVolume = 1.0f;

    public bool Mute
    {
        get
        {
            return m_bMute;
        }
        set
        {
            m_bMute = value;
            if (true == m_bMute)
            {
                Stop();
            }
        }
    }

    public float Volume
    {
        get
        {
            return m_fVolume;
        }
        set
        {
            m_fVolume = value;
        }
    }

    public void OnEnterScene()
    {
        m_Object = new GameObject("EffectSoundManger");
        m_kSource = m_Object.AddComponent<AudioSource>();
    }

    /// <summary>
    /// Drops the references and the tracking list without stopping or destroying anything. The next
    /// play call then creates a fresh holder object.
    /// </summary>
    public void OnExitScene()
    {
        m_kSource = null;
        m_Object = null;
        m_lstSource.Clear();
    }

    AudioClip LoadClip(string strFile)
    {
        AudioClip kClip = null;
        try
        {
            kClip = ResourceLoader.Load("Sound/Effect/" + strFile) as AudioClip;
        }
        catch (Exception e)
        {
            Singleton<LogManager>.Instance.LogUnity("Sound, LoadClip Error : " + e);
        }

        return kClip;
    }

    /// <summary>
    /// Destroy removes each AudioSource component, not the holder object. The list is not changed
    /// inside the loop, so it is cleared afterwards.
    /// </summary>
    public void Stop()
    {
        foreach (AudioSource kSource in m_lstSource)
        {
            Singleton<LogManager>.Instance.LogUnity("Sound, Stop : " + kSource.name);
            kSource.GetComponent<AudioSource>().Stop();
            Singleton<LogManager>.Instance.LogUnity("Sound, Stop Success : " + kSource.name);
            GameObject.Destroy(kSource);
        }

        m_lstSource.Clear();
    }

    /// <summary>
    /// Only sources this manager still tracks are stopped; an unknown or already stopped source is
    /// ignored.
    /// </summary>
    public void Stop(AudioSource kSource)
    {
        if (m_lstSource.Contains(kSource))
        {
            Singleton<LogManager>.Instance.LogUnity("Sound, Stop One : " + kSource.name);
            kSource.GetComponent<AudioSource>().Stop();
            Singleton<LogManager>.Instance.LogUnity("Sound, Stop One Success : " + kSource.name);
            GameObject.Destroy(kSource);

            m_lstSource.Remove(kSource);
        }
    }

    public void PlayOneShotRandom(string strFile, int startNum = 1, int endNum = 2, float fVolume = 1.0f)
    {
        if (null == m_Object)
        {
            this.OnEnterScene();
        }

        if (m_bMute)
        {
            return;
        }

        // Unlike the music version, endNum is exclusive here: 1, 3 picks 1 or 2.
        int iRandom = m_kRandom.Next(startNum, endNum);
        strFile = strFile + iRandom.ToString();

        AudioClip kClip = LoadClip(strFile);
        if (null == kClip)
        {
            Singleton<LogManager>.Instance.LogUnity("Sound, PlayOneShotRandom Load Fail : " + strFile);
            return;
        }
        // Both distances are set to the largest float so the one-shot stays at full volume however
        // far the listener is from the holder. The final volume is the global value times the
        // per-call value, e.g. 0.5 * 0.8 = 0.4.
        m_kSource.GetComponent<AudioSource>().maxDistance = float.MaxValue;
        m_kSource.GetComponent<AudioSource>().minDistance = float.MaxValue;
        m_kSource.GetComponent<AudioSource>().PlayOneShot(kClip, m_fVolume * fVolume);
    }

    public void PlayOneShot(string strFile, float fVolume = 1.0f)
    {
        if (null == m_Object)
        {
            this.OnEnterScene();
        }

        if (m_bMute)
        {
            return;
        }

        AudioClip kClip = LoadClip(strFile);
        if (null == kClip)
        {
            Singleton<LogManager>.Instance.LogUnity("Sound, PlayOneShot Load Fail : " + strFile);
            return;
        }
        m_kSource.GetComponent<AudioSource>().maxDistance = float.MaxValue;
        m_kSource.GetComponent<AudioSource>().minDistance = float.MaxValue;
        m_kSource.GetComponent<AudioSource>().PlayOneShot(kClip, m_fVolume * fVolume);
    }

    /// <summary>
    /// Returns the new component so a caller can later pass it to Stop(AudioSource), or null when
    /// muted or when the clip fails to load. After a non-looping clip ends, its component stays
    /// attached and tracked until a Stop call removes it.
    /// </summary>
    public AudioSource Play(string strFile, bool bLoop = false, float fVolume = 1.0f)
    {
        if (null == m_Object)
        {
            this.OnEnterScene();
        }

        if (m_bMute)
        {
            return null;
        }

        AudioClip kClip = LoadClip(strFile);
        if (null == kClip)
        {
            Singleton<LogManager>.Instance.LogUnity("Sound, Play Load Fail : " + strFile);
            return null;
        }

        AudioSource kSource = m_Object.AddComponent<AudioSource>();
        kSource.GetComponent<AudioSource>().clip = kClip;
        kSource.GetComponent<AudioSource>().loop = bLoop;
        kSource.GetComponent<AudioSource>().volume = m_fVolume * fVolume;

        Singleton<LogManager>.Instance.LogUnity("Sound, Play [" + strFile + "] ");
        kSource.GetComponent<AudioSource>().Play();
        Singleton<LogManager>.Instance.LogUnity("Sound, Play [" + strFile + "] Success");

        m_lstSource.Add(kSource);

        return kSource;
    }
}
