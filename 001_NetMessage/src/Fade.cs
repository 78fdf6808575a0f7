using System;
using UnityEngine;
using DG.Tweening;

/// <summary>
/// A screen mask of the result popups: FadeIn brings it from clear to fully shown, FadeOut takes
/// it back to clear, each over the given seconds, then calls onComplete.
/// </summary>
public class Fade : MonoBehaviour
{
    private CanvasGroup m_CG;

    private void Awake()
    {
        m_CG = GetComponent<CanvasGroup>();
        if (m_CG == null)
        {
            m_CG = gameObject.AddComponent<CanvasGroup>();
        }
    }

    public void FadeIn(float duration, Action onComplete = null)
    {
        FadeTo(0.0f, 1.0f, duration, onComplete);
    }

    public void FadeOut(float duration, Action onComplete = null)
    {
        FadeTo(1.0f, 0.0f, duration, onComplete);
    }

    private void FadeTo(float from, float to, float duration, Action onComplete)
    {
        gameObject.SetActive(true);
        m_CG.alpha = from;
        m_CG.DOFade(to, duration).OnComplete(() =>
        {
            if (onComplete != null)
                onComplete();
        });
    }
}
