/*
 * A popup that pages through chance guide entries shown in a snapping scroll view. OnEnter fetches
 * the entries, gives them to the scroll view, hooks its drag-start and snap-complete callbacks,
 * then sets the buttons for page 0. Arrow taps and drags hide every button while the view moves.
 * When the snap completes, Initalize reads the page the view landed on, restores the buttons for
 * it and stores it as the current index.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

public class UI_ChanceRuleMessageBox : UIBase
{
    /// <summary>
    /// Changed only in Initalize, so during a move it still holds the page shown before that move.
    /// </summary>
    private int m_nCurrentIndex;

    private List<ChanceGuideInfo> m_ListChanceRule = null;


    public Button m_CloseBtn;
    public Button m_LeftBtn;
    public Button m_RightBtn;

    public override bool IsPopup
    {
        get { return true; }
    }

    private RectTransform m_rect;

    /// <summary>
    /// Looks up the RectTransform on first access and caches it after that.
    /// </summary>
    private RectTransform Rect
    {
        get
        {
            if (m_rect == null)
            {
                m_rect = (RectTransform)GetComponent(typeof(RectTransform));
            }
            return m_rect;
        }
    }

    public ChanceRuleUIScrollView m_ScrollView;

    public override void OnEnter()
    {
        base.OnEnter();

        ChanceGuideInfo.ePlatform ePlatform = ChanceGuideInfo.ePlatform.MAX;

        ePlatform = ChanceGuideInfo.ePlatform.ANDROID;

        // The list is requested for the game server's country with the platform set to Android.
        m_ListChanceRule = Singleton<ChanceShopDataManager>.Instance.GetChanceGuideList(Singleton<ConnectMgr>.Instance.m_strGameServerCountry, ePlatform);

        //==============================================================

        m_ScrollView.ScrollView.BeginScrollCallback = OnBeginDrag;
        m_ScrollView.ScrollView.SnapComplateCallback = OnEndDrag;
 
        m_ScrollView.Data = m_ListChanceRule;

        m_ScrollView.ReLoadData(false);

        Initalize(0);
    }

    void Initalize(int aIndex)
    {
        // With zero or one entry there is nothing to page to, so both arrows stay hidden.
        if (m_ListChanceRule.Count <= 1)
        {
            m_LeftBtn.gameObject.SetActive(false);
            m_RightBtn.gameObject.SetActive(false);
        }
        else
        {
            //------------------------------------------
            // 일단 모두 없애놓고.
            //------------------------------------------
            m_LeftBtn.gameObject.SetActive(false);
            m_RightBtn.gameObject.SetActive(false);

                // Example with 3 entries: index 0 shows only right, index 2 shows only left, index
                // 1 shows both.
                if (aIndex == 0)
                {
                    m_LeftBtn.gameObject.SetActive(false);
                    m_RightBtn.gameObject.SetActive(true);
                }
                else if (aIndex >= m_ListChanceRule.Count - 1)
                {
                    m_LeftBtn.gameObject.SetActive(true);
                    m_RightBtn.gameObject.SetActive(false);
                }
                else 
                {
                    m_LeftBtn.gameObject.SetActive(true);
                    m_RightBtn.gameObject.SetActive(true);
                }
        }

        // The close button is hidden during moves and shown again once a page settles.
        m_CloseBtn.gameObject.SetActive(true);

        m_nCurrentIndex = aIndex;
    }

    public void OnLeft()
    {
        if (m_nCurrentIndex <= 0)
            return;

        int nCurrentIndex = m_nCurrentIndex;
        int nPageMoveIndex = m_nCurrentIndex - 1;

        // All buttons stay hidden until the snap callback runs Initalize and restores them.
        m_CloseBtn.gameObject.SetActive(false);
        m_LeftBtn.gameObject.SetActive(false);
        m_RightBtn.gameObject.SetActive(false);

		m_ScrollView.ScrollView.MoveIndex(nPageMoveIndex);
    }

    public void OnRight()
    {
        if (m_nCurrentIndex >= m_ListChanceRule.Count)
            return;

        int nCurrentIndex = m_nCurrentIndex;
        int nPageMoveIndex = m_nCurrentIndex + 1;

        SetDisable();
       
        m_ScrollView.ScrollView.MoveIndex(nPageMoveIndex);
    }

    void SetDisable()
    {
        m_CloseBtn.gameObject.SetActive(false);
        m_LeftBtn.gameObject.SetActive(false);
        m_RightBtn.gameObject.SetActive(false);
    }

    public void OnBeginDrag()
    {
        SetDisable();
    }

    public void OnEndDrag()
    {
        // Button state and m_nCurrentIndex come from where the scroll view actually snapped.
        Initalize(m_ScrollView.ScrollView.CurIndex);
    }
}
