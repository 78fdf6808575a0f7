/*
 * Special button at the end of a friend list whose click depends on its button type. The
 * more-friends type adds invite entries to the parent scroll list in invite popups. The e-mail and
 * SMS types call the matching CUtil senders. The linkage and eBtnType_SendKakao types do nothing
 * beyond the base handling, and any other type logs an error. Only the more-friends type draws a
 * label.
 */
using UnityEngine;

public class UI_FriendPopupThreeLineScrollSpecialBtn : Gui2ImgBtn
{
    private eFriendListBtnType mBtnType;

    private string moreFriedMsg;

    public UI_FriendPopupThreeLineScrollSpecialBtn(GuiControl parent, string imgName, string downImage, eFriendListBtnType btnType, TextureMgr.AlignOPT alignOpt, float marginx, float marginy)
        : base(parent, imgName, downImage, alignOpt, marginx, marginy, ConstEHeader.EHTYPE._EH_FRIEND_POPUP_MESSAGE_OVERRAP_MOVE, 1f)
    {
        mBtnType = btnType;
        // In facebook builds the label comes from one of two localized keys chosen by invite type;
        // otherwise it comes from the build info. Either way it is fixed at construction.
        if (BuildInfo.IsFaceBookGame())
        {
            if (Singleton<FriendUIManager>.Instance.InviteType == FriendUIManager.eFRIEND_POPUP_INVITE_TYPE.eFACEBOOK)
            {
                moreFriedMsg = Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_1722");
            }
            else
            {
                moreFriedMsg = Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_1723");
            }
        }
        else
        {
            moreFriedMsg = BuildInfo.GetMoreFriendsMsg();
        }
    }

    public override void Draw(Material mat)
    {
        base.Draw(mat);
        float sCALE = TextureMgr.Instance.SCALE;
        if (mBtnType == eFriendListBtnType.eBtnType_MoreFriend)
        {
            // The label sits 90, 60 scaled pixels from the button's top-left corner, not at its
            // center.
            TextureMgr.Instance.DrawFont("font20", mRect.x + 90f * sCALE, mRect.y + 60f * sCALE, moreFriedMsg, Color.white, TextureMgr.AlignOPT.CENTER_MID);
        }
    }

    public override void ClickAction()
    {
        base.ClickAction();
        if (mBtnType == eFriendListBtnType.eBtnType_Linkage)
        {
            return;
        }
        if (mBtnType == eFriendListBtnType.eBtnType_MoreFriend)
        {
            UI_FriendPopThreeLineScroll uI_FriendPopThreeLineScroll = mParentControl as UI_FriendPopThreeLineScroll;
            if (uI_FriendPopThreeLineScroll != null && Singleton<FriendUIManager>.Instance.PopupType == FriendUIManager.eFRIEND_POPUP_TYPE.INVITE)
            {
                uI_FriendPopThreeLineScroll.AddInviteFriendsInfo();
            }
        }
        else if (mBtnType == eFriendListBtnType.eBtnType_SendEMail)
        {
            // Passes the literal string "null", not a null reference.
            CUtil.Instance.SendEmailMSG("null");
        }
        else if (mBtnType == eFriendListBtnType.eBtnType_SendKakao)
        {
        }
        else if (mBtnType == eFriendListBtnType.eBtnType_SendSMS)
        {
            CUtil.Instance.SendSmsMSG();
        }
        else
        {
            Singleton<LogManager>.Instance.LogError("[dbg] ClickAction >> undefined btnType : " + mBtnType);
        }
    }
}
