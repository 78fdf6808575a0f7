/*
 * Emoticon picker panel that loads the multi-lobby emoticon list into its scroll view and animates
 * its width between a collapsed 340 and an extended 670. The open and close buttons only flip
 * m_bIsExtend and swap button visibility, while Update moves the width toward the target each
 * frame. The back button is forwarded to whichever friend-match waiting rooms the UIManager
 * returns.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;

public class UI_EmoticonBoard : UIBase
{
    public UI_EmoticonScrollView m_UI_EmoticonScrollView;

    public GameObject m_objOpenBtn;
    public GameObject m_objCloseBtn;

    public GameObject m_objSelf;

    public LayoutElement m_LayoutElement;

    private bool m_bIsExtend;

    public void Init(EmotionPosInfo.EMTION_STATE state = EmotionPosInfo.EMTION_STATE.eMULTI_LOBBY)
    {
        // Stays an empty list when no emotion info is found, so the scroll view loads nothing.
        List<int> emotionIDs = new List<int>();

        // 요렇게 하면 뭐, 무조건 다 나올 것임.
        EmotionPosInfo emotionInfo = Singleton<EmotionMgr>.Instance.GetEmotionInfo(EmotionPosInfo.EMTION_STATE.eMULTI_LOBBY);
        Singleton<EmotionMgr>.Instance.CurEmotionInfo = emotionInfo;

        if (Singleton<EmotionMgr>.Instance.CurEmotionInfo != null)
        {
            emotionIDs = Singleton<EmotionMgr>.Instance.CurEmotionInfo._listEmotions;
        }

        m_UI_EmoticonScrollView.Data = emotionIDs;
        m_UI_EmoticonScrollView.ReLoadData();

        m_objOpenBtn.SetActive(true);
        m_objCloseBtn.SetActive(false);

        m_LayoutElement.minWidth = 340.0f;

        m_bIsExtend = false;
    }

    void Update()
    {
        if(m_bIsExtend)
        {
            // Grows by 15 per frame: from 340 it reaches 670 after 22 frames, and the clamp below
            // holds it there.
            if(m_LayoutElement.minWidth <= 670.0f)
            {
                m_LayoutElement.minWidth += 15.0f;
            }

            if(m_LayoutElement.minWidth > 670.0f)
            {
                m_LayoutElement.minWidth = 670.0f;
            }
        }
        else
        {
            // Shrinks at the same rate back to 340, clamped so it never goes below.
            if(m_LayoutElement.minWidth > 340.0f)
            {
                m_LayoutElement.minWidth -= 15.0f;
            }

            if(m_LayoutElement.minWidth < 340.0f)
            {
                m_LayoutElement.minWidth = 340.0f;
            }
        }
    }

    public void OnExtendScroll()
    {
        m_objOpenBtn.SetActive(false);
        m_objCloseBtn.SetActive(true);

        m_bIsExtend = true;
    }
    public void OnIntendScroll()
    {
        m_objOpenBtn.SetActive(true);
        m_objCloseBtn.SetActive(false);

        m_bIsExtend = false;
    }

    public override bool OnBackButton()
    {
        UI_FriendMatch_WaitingRoom_Single waiting_Single = UIManager.Instance.GetUIBase<UI_FriendMatch_WaitingRoom_Single>();

        if (waiting_Single != null)
        {
            waiting_Single.OnBackButton();
        }

        UI_FriendMatch_WaitingRoom_Team waiting_Team = UIManager.Instance.GetUIBase<UI_FriendMatch_WaitingRoom_Team>();

        if (waiting_Team != null)
        {
            waiting_Team.OnBackButton();
        }

        // Returns false whether or not a waiting room handled the back press.
        return false;
    }
}
