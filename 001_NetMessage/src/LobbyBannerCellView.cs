/*
 * Shows one lobby banner from a LobbyBannerSet and handles taps on it. SetData takes the set as
 * its first argument and stores it for BtnClick. It picks one of two layouts: a left image with
 * text in m_RightTxt, or, when there is no left image, text alone in m_AllTxt. BtnClick branches
 * on the set's touch action: it moves to a UI area, opens a plugin page by number or by a JSON
 * redirect, or finds a package in the package manager's lists and moves to its page. NONE,
 * OPEN_POPUP and MAX have no branch, so taps on them do nothing. SetData must run before BtnClick,
 * because BtnClick reads the stored set.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;
using NetMessage;
using gs;

public class LobbyBannerCellView : MonoBehaviour 
{
    public RawImage m_Bg;
    public RawImage m_LeftImg;
    public UIText m_RightTxt;
    public UIText m_AllTxt;
    public Button m_Btn;

    public RectTransform m_rect;

    private LobbyBannerSet m_Data;

    [System.NonSerialized]
    public Vector3 m_EndPos = Vector3.zero;
    /// <summary>
    /// Only data[0] is read, and it is cast with as. An argument of any other type leaves m_Data
    /// null, and the member accesses below then throw a NullReferenceException.
    /// </summary>
    public void SetData(params object[] data)
    {
        m_Data = data[0] as LobbyBannerSet;

        Texture bgTex = Singleton<LobbyBannerMgr>.Instance.GetGlobalTexture(m_Data.mBG);
        // A background name with no loaded global texture falls back to the Banner_Event texture
        // loaded from resources.
        if (bgTex == null)
            bgTex = ResourceLoader.Load<Texture>("UGUITexture/LobbyBanner/Banner_Event");
        m_Bg.texture = bgTex;

        Texture imgTex = Singleton<LobbyBannerMgr>.Instance.GetGlobalTexture(m_Data.mLeftImg);
        // With no left image the cell uses the text-only layout. The image and m_RightTxt are
        // hidden, and m_AllTxt takes the size, text and anchor. The size goes to both fontSize and
        // resizeTextMaxSize, so best-fit text can't grow past it.
        if (imgTex == null)
        {
            m_LeftImg.enabled = false;
            m_RightTxt.enabled = false;
            m_AllTxt.enabled = true;
            m_AllTxt.fontSize = m_Data.mRightTxtSize;
            m_AllTxt.resizeTextMaxSize = m_Data.mRightTxtSize;

            string textVal = Singleton<LobbyBannerMgr>.Instance.GetTextKey(m_Data);
            m_AllTxt.text = textVal;
            m_AllTxt.alignment = m_Data.mRightTxtAlign;
        }
        else
        {
            // Same settings as the text-only branch, but applied to m_RightTxt. Each branch
            // enables its own text and disables the other, so a cell given new data doesn't show
            // both.
            m_LeftImg.enabled = true;
            m_LeftImg.texture = imgTex;
            m_AllTxt.enabled = false;
            m_RightTxt.enabled = true;
            m_RightTxt.fontSize = m_Data.mRightTxtSize;
            m_RightTxt.resizeTextMaxSize = m_Data.mRightTxtSize;

            string textVal = Singleton<LobbyBannerMgr>.Instance.GetTextKey(m_Data);
            m_RightTxt.text = textVal;
            m_RightTxt.alignment = m_Data.mRightTxtAlign;

        }
    }

    public void BtnClick()
    {
        // The action target is mapped to a move area; NONE means no mapping, and the tap is
        // ignored.
        if (m_Data.mTouchAction == LobbyBannerSet.eTouchAction.MOVE_PAGE)
        {
            eMOVE_AREA eArea = Singleton<LobbyBannerMgr>.Instance.GetLobbyBannerMoveArea(m_Data.mActionTarget);
            if (eArea == eMOVE_AREA.NONE)
                return;
            UIMoveArea.Instance.GoToMove(eArea);
        }
        else if (m_Data.mTouchAction == LobbyBannerSet.eTouchAction.OPEN_URL)
        {
            string strURL = Singleton<LobbyBannerMgr>.Instance.GetLobbyBannerURL(m_Data.mTouchAction, m_Data.mActionTarget);
            if (strURL.Length <= 0 || strURL == string.Empty)
                return;

            // The target string is read as an integer page number. If it isn't numeric, TryParse
            // leaves number at 0, and 0 is passed to Show.
            int number = 0;
            int.TryParse(strURL, out number);
            MercuryPlugin.Show(Singleton<LoginData>.Instance.uid, number);
        }
        else if (m_Data.mTouchAction == LobbyBannerSet.eTouchAction.OPEN_EVENT)
        {
            string strURL = Singleton<LobbyBannerMgr>.Instance.GetLobbyBannerURL(m_Data.mTouchAction, m_Data.mActionTarget);

            // Wraps the target in a one-key JSON object and passes it with the NOTICE page type.
            // For example, target abc gives {"mq_redirect":"abc"}.
            System.Text.StringBuilder RedirectSB = new System.Text.StringBuilder(50);

            RedirectSB.Append("{\"mq_redirect\":\"");
            RedirectSB.Append(strURL);
            RedirectSB.Append("\"}");

            MercuryPlugin.Show(Singleton<LoginData>.Instance.uid, (short)MercuryPlugin.ePageType.NOTICE, RedirectSB.ToString());

        }
        else if (m_Data.mTouchAction == LobbyBannerSet.eTouchAction.LIMITED_PAGE)
        {
            // Looks for a LIMITED package with a matching mLimitID, first in the shop list. The
            // detail list is searched only if the shop list had no match. The loops have no break,
            // so when several entries match, the last one wins.
            int _iLimitID = Singleton<LobbyBannerMgr>.Instance.GetPackageSetID(m_Data.mTouchAction, m_Data.mActionTarget);
            PackageSet _DetailSet = null;
            List<PackageSet> _List = Singleton<PackageMananger>.Instance.GetPackageShopList();
            for (int i = 0; i < _List.Count; ++i)
                if (_List[i].mType == PackageSet.ePackageType.LIMITED)
                    if (_List[i].mLimitID == _iLimitID)
                        _DetailSet = _List[i];

            if (_DetailSet == null)
            {
                _List = Singleton<PackageMananger>.Instance.GetPackageDetailAllList();
                for (int i = 0; i < _List.Count; ++i)
                    if (_List[i].mType == PackageSet.ePackageType.LIMITED)
                        if (_List[i].mLimitID == _iLimitID)
                            _DetailSet = _List[i];
            }

            // The found set is stored in BannerPackageSet before the move. If neither list
            // matched, nothing happens.
            if (_DetailSet != null)
            {
                Singleton<PackageMananger>.Instance.BannerPackageSet = _DetailSet;
                UIMoveArea.Instance.GoToMove(eMOVE_AREA.LIMITEDPACKAGE);
            }
        }
        else if (m_Data.mTouchAction == LobbyBannerSet.eTouchAction.PACKAGE_PAGE)
        {
            // Same two-list lookup as LIMITED_PAGE, but it matches PACKAGE entries by mShopID.
            int _iShopID = Singleton<LobbyBannerMgr>.Instance.GetPackageSetID(m_Data.mTouchAction, m_Data.mActionTarget);
            PackageSet _DetailSet = null;
            List<PackageSet> _List = Singleton<PackageMananger>.Instance.GetPackageShopList();
            for (int i = 0; i < _List.Count; ++i)
                if (_List[i].mType == PackageSet.ePackageType.PACKAGE)
                    if (_List[i].mShopID == _iShopID)
                        _DetailSet = _List[i];

            if (_DetailSet == null)
            {
                _List = Singleton<PackageMananger>.Instance.GetPackageDetailAllList();
                for (int i = 0; i < _List.Count; ++i)
                    if (_List[i].mType == PackageSet.ePackageType.PACKAGE)
                        if (_List[i].mShopID == _iShopID)
                            _DetailSet = _List[i];
            }

            if (_DetailSet != null)
            {
                Singleton<PackageMananger>.Instance.BannerPackageSet = _DetailSet;
                UIMoveArea.Instance.GoToMove(eMOVE_AREA.PACKAGE);
            }
        }
    }
}
