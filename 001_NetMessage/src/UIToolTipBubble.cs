/*
 * Shows a text tooltip at full opacity and fades it out through the CanvasGroup, which Awake adds
 * if it is missing.
 */
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;

public class UIToolTipBubble : MonoBehaviour
{
    public UIText m_Text;
    public Image m_Image;
    private CanvasGroup m_CG;
    private Tweener mTween;

    private void Awake()
    {
        m_CG = GetComponent<CanvasGroup>();
        if (m_CG == null)
        {
            m_CG = gameObject.AddComponent<CanvasGroup>();
        }
    }

    public void OnShowToolTip(string text, bool autoFade = true, float delay = 5.0f, float duration = 3.0f, int fontSize = 18)
    {
        // A new tooltip is ignored while the previous fade tween is still playing.
        if (mTween != null && mTween.IsPlaying())
            return;

        m_Text.text = text;
        m_Text.fontSize = fontSize;

        m_CG.gameObject.SetActive(true);
        m_CG.alpha = 1.0f;

        if (autoFade)
        {
            mTween = m_CG.DOFade(0.0f, duration).SetDelay(delay);
        }
    }

    public void OnFadeToolTip(bool fade = true, float delay = 5.0f, float duration = 3.0f)
    {
        if (fade)
        {
            // The later SetDelay sets the wait, so the fade starts after delay seconds.
            mTween = m_CG.DOFade(0.0f, duration).SetDelay(5.0f).SetDelay(delay);
        }
        else
        {
            // Without fading, the running tween is killed and the bubble is hidden at once.
            if (mTween != null)
                mTween.Kill();
            mTween = null;
            m_CG.gameObject.SetActive(false);
        }
    }
}
