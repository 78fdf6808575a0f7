/*
 * Plays one background music track at a time on a single AudioSource, loading clips from
 * "Sound/BGM/" and cross-fading between them. Play picks its action from the current fade state:
 * it may start a clip, set a pending next clip, or reverse a fade in progress. Update must be
 * driven by the caller with the frame's elapsed time; it advances the fade, swaps the pending clip
 * in when a fade-out ends, and ramps the volume. The last requested track name and loop flag are
 * kept even while muted, so Stop(false) followed by Restart brings the same track back. Only a
 * fading Play creates the source when it is missing, so Init must run before Update or a zero-fade
 * Play.
 */
using System;
using UnityEngine;

public class BGMManager : Singleton<BGMManager>
{
    enum FADE
    {
        FADE_NONE,
        FADE_IN,
        FADE_OUT
    }

    /// <summary>
    /// Holder object for the music source. Init marks it to survive scene loads, so one source
    /// serves across scenes.
    /// </summary>
    static GameObject m_Object;

    string m_strCurPlay = string.Empty;
    bool m_bCurLoop = false;
    bool m_bMute = false;

    AudioSource m_kSource = null;
    /// <summary>
    /// Clip that is audible or fading. m_kNextPlay holds the clip waiting for the running fade-out
    /// to finish before it takes over.
    /// </summary>
    AudioClip m_kCurPlay = null;
    AudioClip m_kNextPlay = null;
    FADE m_eFade = FADE.FADE_NONE;

    /// <summary>
    /// Seconds elapsed in the current fade, out of m_fFadeTime. Update sets the volume from their
    /// ratio.
    /// </summary>
    float m_fDeltaTime = 0.0f;
    float m_fFadeTime = 0.0f;
    float m_fVolume = 1.0f;

    System.Random m_kRandom = new System.Random();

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
                this.Stop(false);
            }
            else
            {
                this.Restart();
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
            // While a fade runs, the new volume is not applied here; Update multiplies it into the
            // ramp on the next frame.
            if (m_eFade == FADE.FADE_NONE && null != m_kSource && null != m_kSource.GetComponent<AudioSource>())
            {
                m_kSource.GetComponent<AudioSource>().volume = m_fVolume * 1.0f;
            }
        }
    }
    /// <summary>
    /// Always drops the current clip reference, but stops and empties the source only when the
    /// source is actually holding that clip.
    /// </summary>
    void DestroyCurPlay()
    {
        if (null != m_kCurPlay)
        {
            if (m_kSource.GetComponent<AudioSource>().clip == m_kCurPlay)
            {
                m_kSource.GetComponent<AudioSource>().volume = m_fVolume * 0.0f;
                m_kSource.GetComponent<AudioSource>().Stop();
                m_kSource.GetComponent<AudioSource>().clip = null;
            }
            m_kCurPlay = null;
        }
    }

    void DestroyNextPlay()
    {
        if (null != m_kNextPlay)
        {
            if (m_kSource.GetComponent<AudioSource>().clip == m_kNextPlay)
            {
                m_kSource.GetComponent<AudioSource>().volume = m_fVolume * 0.0f;
                m_kSource.GetComponent<AudioSource>().Stop();
                m_kSource.GetComponent<AudioSource>().clip = null;
            }
            m_kNextPlay = null;
        }
    }

    AudioClip LoadClip(string strFile)
    {
        AudioClip kClip = null;
        try
        {
            // Load exceptions are logged and become a null result, which callers treat as a failed
            // load.
            kClip = ResourceLoader.Load("Sound/BGM/" + strFile) as AudioClip;
        }
        catch (Exception e)
        {
            Singleton<LogManager>.Instance.LogUnity("BGM, LoadClip Error : " + strFile + ", " + e);
        }

        return kClip;
    }

    public void Init()
    {
        m_Object = new GameObject("BGMManger");
        m_kSource = m_Object.AddComponent<AudioSource>();
        GameObject.DontDestroyOnLoad(m_Object);
    }

    /// <summary>
    /// Stop(false) keeps the remembered track so Restart can resume it. The default clears it,
    /// after which Restart does nothing.
    /// </summary>
    public void Stop(bool bRemoveHistory = true)
    {
        DestroyCurPlay();
        DestroyNextPlay();
        m_eFade = FADE.FADE_NONE;

        if (bRemoveHistory)
        {
            m_strCurPlay = string.Empty;
        }
    }

    public void Restart()
    {
        if (false == string.IsNullOrEmpty(m_strCurPlay))
        {
            Play(m_strCurPlay, 5.0f, m_bCurLoop);
        }
    }

    public void PlayMainBgmRandom(float fFadeTime = 5.0f)
    {
        Play(Singleton<CBgmScript>.Instance.GetMainBgmRandom(), fFadeTime, true);
    }

    public void PlayRandom(string strFile, int iMin, int iMax, float fFadeTime = 5.0f)
    {
        // UnityEngine.Random.Range with ints excludes its upper bound, so the increment makes iMax
        // inclusive. With iMin 1 and iMax 3 the pick is 1, 2 or 3, and a name "X" becomes "X1" to
        // "X3".
        iMax += 1;
        int iRandom = UnityEngine.Random.Range(iMin, iMax);
        strFile = strFile + iRandom.ToString();

        Play(strFile, fFadeTime);
    }

    public void Play(string strFile, float fFadeTime = 5.0f, bool bLoop = true)
    {

        // Recorded before the mute check so that unmuting can restart this request.
        m_strCurPlay = strFile;
        m_bCurLoop = bLoop;

        if (m_bMute)
        {
            return;
        }

        if (0.0f != fFadeTime)
        {
            if (null == m_kSource)
            {
                Init();
            }

            switch (m_eFade)
            {
                case FADE.FADE_OUT:
                    {
                        // Asking again for the track that is fading out reverses the fade instead
                        // of reloading it, and drops the pending clip.
                        if (m_kCurPlay && m_kCurPlay.name == strFile)
                        {
                            DestroyNextPlay();
                            // Mirrors the elapsed time and rescales it to the new duration so the
                            // volume carries on without a jump. Fading out over 4 s with 1 s gone
                            // gives volume 0.75; a new 8 s request sets (4 - 1) * 8 / 4 = 6, and
                            // the fade-in volume is 6 / 8 = 0.75.
                            m_fDeltaTime = m_fFadeTime - m_fDeltaTime;
                            m_fDeltaTime = m_fDeltaTime * (fFadeTime / m_fFadeTime);
                            m_fFadeTime = fFadeTime;
                            m_eFade = FADE.FADE_IN;
                            return;
                        }

                        // Another track during a fade-out just replaces the pending clip, and the
                        // fade keeps its timing.
                        DestroyNextPlay();
                        m_kNextPlay = LoadClip(strFile);
                    }
                    break;

                case FADE.FADE_IN:
                    {
                        if (m_kCurPlay && m_kCurPlay.name == strFile)
                        {
                            return;
                        }

                        // A different track during a fade-in turns it into a fade-out from the
                        // current level. At 2 s into a 5 s fade-in the volume is 0.4; a 10 s
                        // request sets (5 - 2) * 10 / 5 = 6, so the fade-out starts at 1 - 6 / 10
                        // = 0.4.
                        DestroyNextPlay();

                        m_kNextPlay = LoadClip(strFile);

                        m_fDeltaTime = m_fFadeTime - m_fDeltaTime;
                        m_fDeltaTime = m_fDeltaTime * (fFadeTime / m_fFadeTime);
                        m_fFadeTime = fFadeTime;
                        m_eFade = FADE.FADE_OUT;
                    }
                    break;

                case FADE.FADE_NONE:
                    {
                        m_fDeltaTime = 0.0f;
                        m_fFadeTime = fFadeTime;

                        if (m_kCurPlay && m_kCurPlay.name == strFile)
                        {
                            return;
                        }

                        // With nothing loaded, the clip starts at once and fades in, and the ramp
                        // on the next Update overwrites the full volume set here. If the load
                        // fails, the fade state is still set with no clip.
                        if (null == m_kCurPlay)
                        {
                            m_eFade = FADE.FADE_IN;
                            m_kCurPlay = LoadClip(strFile);
                            if (null != m_kCurPlay)
                            {
                                m_kSource.GetComponent<AudioSource>().clip = m_kCurPlay;
                                m_kSource.GetComponent<AudioSource>().loop = bLoop;
                                m_kSource.GetComponent<AudioSource>().volume = m_fVolume * 1.0f;
                                m_kSource.GetComponent<AudioSource>().Play();
                            }
                        }
                        else
                        {
                            // Another clip is current, so it fades out first, and Update swaps in
                            // the loaded clip afterwards.
                            m_eFade = FADE.FADE_OUT;
                            m_kNextPlay = LoadClip(strFile);
                        }

                    }
                    break;
            }
        }
        else
        {
            // A zero fade time cancels any fade and swaps the clip immediately. On a failed load
            // the old clip is already gone and nothing plays.
            m_eFade = FADE.FADE_NONE;
            m_fDeltaTime = 0;

            if (m_kCurPlay && m_kCurPlay.name == strFile)
            {
                return;
            }

            DestroyCurPlay();

            m_kCurPlay = LoadClip(strFile);

            if (null == m_kCurPlay)
            {
                Singleton<LogManager>.Instance.LogUnity("Sound Load Fail:" + strFile);
                return;
            }

            m_kSource.GetComponent<AudioSource>().clip = m_kCurPlay;
            m_kSource.GetComponent<AudioSource>().loop = bLoop;
            m_kSource.GetComponent<AudioSource>().volume = m_fVolume * 1.0f;
            m_kSource.GetComponent<AudioSource>().Play();
        }
    }

    public void Update(float fDeltaTime)
    {
        if (false == m_bMute)
        {
            if (null != m_kSource.GetComponent<AudioSource>().clip && m_kSource.GetComponent<AudioSource>().loop)
            {
                // A looping clip is started again whenever the source reports it is not playing or
                // sits at position 0.
                if (false == m_kSource.GetComponent<AudioSource>().isPlaying ||
                m_kSource.GetComponent<AudioSource>().time == 0.0f)
                {
                    m_kSource.GetComponent<AudioSource>().Play();
                }

            }

        }

        switch (m_eFade)
        {
            case FADE.FADE_OUT:
                {
                    m_fDeltaTime += fDeltaTime;
                    // Once the fade-out finishes, the pending clip (if one loaded) becomes current
                    // and restarts looping, and the state switches to fading in. With no pending
                    // clip, the current one is restarted and faded back in.
                    if (m_fFadeTime < m_fDeltaTime)
                    {
                        m_fDeltaTime = 0.0f;
                        m_eFade = FADE.FADE_IN;

                        if (null != m_kNextPlay)
                        {
                            DestroyCurPlay();

                            // The source is only ever given m_kCurPlay, never the pending clip. So
                            // DestroyNextPlay here just clears the pending reference and leaves
                            // the new current clip intact.
                            m_kCurPlay = m_kNextPlay;
                            DestroyNextPlay();
                        }

                        m_kSource.GetComponent<AudioSource>().clip = m_kCurPlay;
                        // Loop is forced on here, whatever flag was passed to Play.
                        m_kSource.GetComponent<AudioSource>().loop = true;
                        m_kSource.GetComponent<AudioSource>().Play();
                    }
                    else
                    {
                        // Linear ramp down: 2 s into a 5 s fade gives m_fVolume * 0.6.
                        m_kSource.GetComponent<AudioSource>().volume = m_fVolume * (1.0f - m_fDeltaTime / m_fFadeTime);
                    }
                }
                break;

            case FADE.FADE_IN:
                {
                    m_fDeltaTime += fDeltaTime;
                    // When the fade-in finishes, the volume is pinned to the full m_fVolume and
                    // the state returns to idle.
                    if (m_fFadeTime < m_fDeltaTime)
                    {
                        m_eFade = FADE.FADE_NONE;
                        m_kSource.GetComponent<AudioSource>().volume = m_fVolume * 1.0f;
                        m_fDeltaTime = 0.0f;
                    }
                    else
                    {
                        m_kSource.GetComponent<AudioSource>().volume = m_fVolume * (m_fDeltaTime / m_fFadeTime);
                    }
                }
                break;
        }
    }
}
