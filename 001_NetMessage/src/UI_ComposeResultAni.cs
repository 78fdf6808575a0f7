using System.Collections;
using UnityEngine;

/// <summary>
/// The result animation of a compose popup: Init shows it (m_thisAni) and plays its steps, which
/// the popup above receives as animation events: the first sound, the fade, the item model, the
/// second sound. While it shows, the popup's back key waits.
/// </summary>
public class UI_ComposeResultAni : MonoBehaviour
{
    public GameObject m_thisAni;

    // When each step comes, in seconds from Init, and how long the animation shows.
    protected float m_fSoundFirst = 0.2f;
    protected float m_fFade = 0.6f;
    protected float m_fShowModeling = 0.8f;
    protected float m_fSoundSecond = 1.0f;
    protected float m_fEnd = 1.5f;

    public void Init()
    {
        if (m_thisAni == null)
        {
            m_thisAni = new GameObject("ResultAni");
            m_thisAni.transform.SetParent(transform, false);
        }
        m_thisAni.SetActive(true);
        StartCoroutine(Play());
    }

    protected IEnumerator Play()
    {
        float time = 0f;
        string[] steps = { "OnEffectSoundFirst", "OnFade", "OnShowModeling", "OnEffectSoundSecond" };
        float[] at = { m_fSoundFirst, m_fFade, m_fShowModeling, m_fSoundSecond };
        for (int i = 0; i < steps.Length; i++)
        {
            if (at[i] > time)
            {
                yield return new WaitForSeconds(at[i] - time);
                time = at[i];
            }
            SendMessageUpwards(steps[i]);
        }
        if (m_fEnd > time)
        {
            yield return new WaitForSeconds(m_fEnd - time);
        }
        m_thisAni.SetActive(false);
    }
}
