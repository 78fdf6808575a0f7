/*
 * Manages the collapsible in-game list of player name cards. AddNameCard creates one
 * UI_CustomNameCard per login ID, or re-initializes an existing one, and grows the frame to fit.
 * OnUpdate shows or hides the whole frame and its toggle buttons from the current player's flags,
 * acting only when a flag flips. OnCloseBnt and OnOpenBtn tween the cards together and apart, and
 * their completion callbacks swap the buttons. The shared mIsFrameOpen flag tells each card which
 * style the local player gets.
 */
using UnityEngine;
using gs;

using UnityEngine.UI;
using System.Collections.Generic;
using DG.Tweening;

public class UI_NameCardFrame : UIBase
{

    public Button mCloseBtn;
    public Button mOpenBtn;
    public RectTransform mNameCardFrameRect;
    public RectTransform mNameCardListRect;
    public VerticalLayoutGroup mListLayoutGroup;
    public GameObject mNameCardObj;

    Dictionary<string, UI_CustomNameCard> mNameCard = new Dictionary<string, UI_CustomNameCard>();

    int mSizeX;
    int mSizeY;

    public bool mIsFrameOpen = true;

    bool mCurFrameShow = false;
    bool mCurBtnShow = true;

    public override void OnEnter()
    {
        base.OnEnter();

        mOpenBtn.gameObject.SetActive(false);

        mIsFrameOpen = true;
        // Row width comes from the card prefab and row height from the layout spacing.
        // SetFrameSize therefore sizes the frame as count × spacing, so 4 cards with spacing 60
        // give 240.
        mSizeX = (int)mNameCardObj.GetComponent<RectTransform>().rect.width;
        mSizeY = (int)mListLayoutGroup.spacing;
    }

    protected override void Start()
    {
        base.Start();
    }
    public override bool OnBackButton()
    {
        return true;
    }

    public void AddNameCard(int playerrank, string loginId)
    {
        // A repeated login ID re-initializes its existing card in place and leaves the frame size
        // unchanged.
        if(mNameCard.ContainsKey(loginId) == true)
        {
            mNameCard[loginId].Init(this, playerrank, loginId);
        }
        else
        {
            // Init runs before the card is added to mNameCard, so the NameCardCount seen during
            // Init does not include the new card.
            GameObject namecardobj = Spawn(mNameCardObj);
            UI_CustomNameCard card = namecardobj.GetComponent<UI_CustomNameCard>();
            card.Init(this, playerrank, loginId);
            mNameCard.Add(loginId, card);

            SetFrameSize(mNameCard.Count);
        }
    }
    void SetFrameSize(int cnt)
    {
        int sizey = cnt * mSizeY;
        int sizex = mSizeX;
        mNameCardFrameRect.sizeDelta = new Vector2(sizex, sizey);
        mNameCardListRect.sizeDelta = new Vector2(sizex, sizey);
    }
    GameObject Spawn(GameObject prefab)
    {
        GameObject pObj = (GameObject)GameObject.Instantiate(prefab);
        // Passing false as the second argument keeps the prefab's local transform values under the
        // list.
        pObj.transform.SetParent(mNameCardListRect.transform, false);
        pObj.transform.localScale = Vector3.one;
        UIManager.Instance.InitLocalizeSprite(pObj);

        return pObj;
    }

    public override void OnUpdate()
    {
        base.OnUpdate();

        // With no current player both flags are false, which hides the frame and both buttons.
        bool frameshow = CPlayerManager.CurPlayerInstance() ? CPlayerManager.CurPlayerInstance().IsShowNameCardUI() : false;
        bool btnshow = CPlayerManager.CurPlayerInstance() ? CPlayerManager.CurPlayerInstance().IsShowNameCardToggleUI() : false;

        if (frameshow != mCurFrameShow)
        {
            mCurFrameShow = frameshow;
            if (frameshow)
            {
                gameObject.SetActive(true);
            }
            else
            {
                gameObject.SetActive(false);
            }
        }

        // mCurBtnShow starts true, so a false first reading hides both buttons at once. When the
        // buttons are shown, only the one matching the current open state appears.
        if (btnshow != mCurBtnShow)
        {
            mCurBtnShow = btnshow;
            if (btnshow)
            {
                if (mIsFrameOpen)
                {
                    mCloseBtn.gameObject.SetActive(true);
                }
                else
                {
                    mOpenBtn.gameObject.SetActive(true);
                }

            }
            else
            {

                mOpenBtn.gameObject.SetActive(false);
                mCloseBtn.gameObject.SetActive(false);
            }
        }
        
    }
    /// <summary>
    /// Runs after the collapse tween. Every card except the local one is hidden and the frame
    /// shrinks to one row.
    /// </summary>
    void CloseMoveComplete()
    {
        foreach (KeyValuePair<string, UI_CustomNameCard> kvp in mNameCard)
        {
            if (kvp.Value.mType != UI_CustomNameCard.CUSTOM_NAMECARDTYPE.MYCARD)
            {
                kvp.Value.gameObject.SetActive(false);
            }
        }

        SetFrameSize(1);

        mOpenBtn.gameObject.SetActive(true);
        mCloseBtn.gameObject.SetActive(false);
    }
    public void OnCloseBnt()
    {
        if (mIsFrameOpen)
        {
            mIsFrameOpen = false;

            int cnt = 0;
            foreach (KeyValuePair<string, UI_CustomNameCard> kvp in mNameCard)
            {
                cnt++;
                // Every card slides to local y 0 over 0.3 s. Only the last card's tween gets the
                // completion callback, which works because all tweens share one duration. With no
                // cards the flag still flips, but no callback runs and the buttons stay as they
                // are.
                Tweener pTween = kvp.Value.gameObject.transform.DOLocalMoveY(0, 0.3f);
                if (cnt >= mNameCard.Count)
                {
                    Tweener pTweenBg = mNameCardFrameRect.DOSizeDelta(new Vector2(mSizeX, mSizeY), 0.3f);
                    pTween.OnComplete(CloseMoveComplete);
                }
            }
        }
    }

    void OpenMoveComplete()
    {
        mOpenBtn.gameObject.SetActive(false);
        mCloseBtn.gameObject.SetActive(true);
        mNameCardListRect.GetComponent<VerticalLayoutGroup>().enabled = true;
    }
    public void OnOpenBtn()
    {
        if (!mIsFrameOpen)
        {
            mIsFrameOpen = true;
            // The layout group is switched off while the cards tween so it does not reposition
            // them. OpenMoveComplete switches it back on.
            mNameCardListRect.GetComponent<VerticalLayoutGroup>().enabled = false;
            SetFrameSize(mNameCard.Count);

            int cnt = 0;
            foreach (KeyValuePair<string, UI_CustomNameCard> kvp in mNameCard)
            {
                kvp.Value.gameObject.SetActive(true);
                // Card i in dictionary order moves to -mSizeY × i, so with spacing 60 the third
                // card goes to -120.
                int height = -mSizeY * cnt;
                cnt++;
                Tweener pTween = kvp.Value.gameObject.transform.DOLocalMoveY(height, 0.3f);
                if (cnt >= mNameCard.Count)
                {
                    pTween.OnComplete(OpenMoveComplete);
                }
            }
        }
    }

    public int NameCardCount()
    {
        // Returns 0 when the dictionary is null, so a card can call this during Init without a
        // null check.
        if( null == mNameCard)
        {
            return 0;
        }
        
        return mNameCard.Count;
    }

    public override void OnExit()
    {
        base.OnExit();
    }
}
