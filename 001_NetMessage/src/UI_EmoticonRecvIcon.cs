/*
 * Shows a received emoticon: SetIcon makes the object visible, sets the sprite with a fallback to
 * the raw image name, plays the icon's sound and restarts the animation, and IsShowRecvBtn reports
 * whether that animation is still running.
 */
using UnityEngine;
using UnityEngine.UI;

public class UI_EmoticonRecvIcon : UIBase
{
    public Image m_imgEmoticon;                     // 표시할 Emoticon 이미지
    public GameObject m_objEmoticonSelf;
    public Animation m_aniEmoticon;                 // 이모티콘 Ani

    public void SetIcon(int emoticonIdx)
    {
        // 자신이었는지 이모티콘을 출력하면 시작
        m_objEmoticonSelf.SetActive(true);

        // 이모티콘+사운드 설정
        EmotionIconInfo iconinfo = EmotionMgr.Instance.GetEmotionIconInfo(emoticonIdx);

        // With no icon info the animation still plays, showing whatever sprite was set before, and
        // no sound plays.
        if (iconinfo != null)
        {
            m_imgEmoticon.sprite = UIManager.GetSprite("Common/ios_img_emoticon/" + LocalizedMgr.Instance.GetLocalImageName(iconinfo._strImgName));

            // 해당 이미지가 없으면
            if (m_imgEmoticon.sprite == null)
            {
                // 좌우 반전 이미지가 있는 이모티콘이라면 기존이미지로 
                m_imgEmoticon.sprite = UIManager.GetSprite("Common/ios_img_emoticon/" + iconinfo._strImgName);
            }

            // 사운드 출력 
            EffectSoundManager.Instance.PlayOneShot(iconinfo._strSoundName, 1.0f);
        }

        // Stop then Play covers a new emoticon arriving while the previous one is still animating.
        if (m_aniEmoticon.isPlaying)
        {
            m_aniEmoticon.Stop();
        }

        // 애니메이션 출력
        m_aniEmoticon.Play();
    }

    public bool IsShowRecvBtn()
    {
        // 이모티콘 애니메이션이 플레이 중이라면
        if (m_aniEmoticon.isPlaying)
        {
            return true;
        }

        return false;
    }

    public void OnRefresh(int emoticonIdx)
    {
        SetIcon(emoticonIdx);
    }

    public void OnRemove()
    {
        m_objEmoticonSelf.SetActive(false);
    }
}
