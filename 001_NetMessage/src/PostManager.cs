using System.Collections.Generic;
using NetMessage;

/// <summary>
/// Keeps the mailbox: the short list the lobby checks for unread mail, the mail of each post box
/// tab for the page shown, the page and total of the current tab, and the mail being written.
/// </summary>
public class PostManager : Singleton<PostManager>
{
    /// <summary>
    /// Mails shown on one page of a post box tab.
    /// </summary>
    public const int PAGE_POST_COUNT = 3;

    public UI_PostBox_UGUI mPostBox = null;

    public bool mIsDelete = false;
    public bool mGiftTapSelect = false;
    public int mCurPage = 0;
    public int mCurTabAllPostCnt = 0;
    public int mDBReloadFlag = 0;
    public string mSendMailNick = string.Empty;
    // The box the last open-mailbox request asked for; its answer fills that box's tab.
    public eMAILBOX_TYPE mOpenBox = eMAILBOX_TYPE.ANNOUNCEMENT;

    public List<Post> mPostList = new List<Post>();
    public List<Post> mRewardPostList = new List<Post>();
    public List<Post> mSystemPostList = new List<Post>();
    public List<Post> mGeneralReceivePostList = new List<Post>();
    public List<Post> mGeneralSentPostList = new List<Post>();

    private string m_strNick = string.Empty;
    private string m_strContent = string.Empty;
    private bool m_bRecvNewMail = false;

    public string Nick
    {
        get { return m_strNick; }
    }

    public string Content
    {
        get { return m_strContent; }
    }

    /// <summary>
    /// The text that goes with a gift bought for a friend.
    /// </summary>
    public string GiftContent
    {
        get { return m_strContent; }
    }

    public void SetNick(string nick)
    {
        m_strNick = (nick == null) ? string.Empty : nick.Trim();
    }

    public void SetContent(string content)
    {
        m_strContent = (content == null) ? string.Empty : content;
    }

    public void OpenUI()
    {
        if (UIManager.Instance.GetUIBase<UI_PostBox_UGUI>() == null)
        {
            // The box picks its tab on entry; the opener asks for that tab's first page.
            UI_PostBox_UGUI box = UIManager.Instance.Push<UI_PostBox_UGUI>("PostBox/PostBox", false, false);
            box.InitTab(box.CurrentTab);
        }
    }

    public void CloseUI()
    {
        UI_PostBox_UGUI ui = UIManager.Instance.GetUIBase<UI_PostBox_UGUI>();
        if (ui != null)
        {
            UIManager.Instance.PopUI(ui, false);
        }
    }

    /// <summary>
    /// Shows the write tab with its gift buttons: at once when the post box is open, else when it
    /// opens next.
    /// </summary>
    public void OpenPresentTap()
    {
        if (mPostBox != null)
        {
            mPostBox.InitTab(UI_PostBox_UGUI.ePostBoxTabType.SendMail);
        }
        else
        {
            mGiftTapSelect = true;
        }
    }

    /// <summary>
    /// Asks the server whether the recipient typed in exists; the answer selects the player.
    /// </summary>
    public void IdCheck()
    {
        if (m_strNick == string.Empty)
        {
            CUtil.Instance.CreateMessageBoxOK(Singleton<LocalizedMgr>.Instance.GetLocalText("Mailbox_ID_Error"), ConstEHeader.EHTYPE.EH_TYPE_MESSAGEBOX_POST_REFRESH);
            return;
        }
        Singleton<CNetwork>.Instance.GAME_REQ_CHECK_LOGINID(m_strNick);
    }

    public void SendMail()
    {
        if (m_strNick == string.Empty)
        {
            CUtil.Instance.CreateMessageBoxOK(Singleton<LocalizedMgr>.Instance.GetLocalText("Mailbox_ID_Error"), ConstEHeader.EHTYPE.EH_TYPE_MESSAGEBOX_POST_REFRESH);
            return;
        }
        Singleton<CNetwork>.Instance.GAME_REQ_SEND_MAIL(m_strNick, m_strContent);
    }

    /// <summary>
    /// Pages of the current tab, at least one.
    /// </summary>
    public int CurTabMaxPage()
    {
        int maxPage = (mCurTabAllPostCnt + PAGE_POST_COUNT - 1) / PAGE_POST_COUNT;
        return (maxPage < 1) ? 1 : maxPage;
    }

    /// <summary>
    /// "page/pages" of the current tab, counted from 1.
    /// </summary>
    public string GetPageString(UI_PostBox_UGUI.ePostBoxTabType tab)
    {
        return string.Format("{0}/{1}", mCurPage + 1, CurTabMaxPage());
    }

    /// <summary>
    /// The page to show after mail was deleted: the same page, or the new last page when the page
    /// emptied.
    /// </summary>
    public int DeleteMailPageCheck()
    {
        if (mCurTabAllPostCnt > 0 && mCurTabAllPostCnt <= mCurPage * PAGE_POST_COUNT)
        {
            mCurPage--;
        }
        return MailMaxPageCheck();
    }

    /// <summary>
    /// The current page kept inside the pages the tab has.
    /// </summary>
    public int MailMaxPageCheck()
    {
        if (mCurPage >= CurTabMaxPage())
        {
            mCurPage = CurTabMaxPage() - 1;
        }
        if (mCurPage < 0)
        {
            mCurPage = 0;
        }
        return mCurPage;
    }

    /// <summary>
    /// Adds a mail the player sent to the sent tab's list.
    /// </summary>
    public void AddPost(Post post)
    {
        mGeneralSentPostList.Add(post);
    }

    /// <summary>
    /// The list of a mailbox: the announcements are the reward tab's, the personal box the system
    /// tab's and the user page the received tab's.
    /// </summary>
    public List<Post> GetBoxPostList(eMAILBOX_TYPE type)
    {
        switch (type)
        {
            case eMAILBOX_TYPE.PERSONAL:
                return mSystemPostList;
            case eMAILBOX_TYPE.USER_PAGE:
                return mGeneralReceivePostList;
            default:
                return mRewardPostList;
        }
    }

    /// <summary>
    /// Empties the list of one mailbox; eTY_ALLMAIL empties them all.
    /// </summary>
    public void ListClear(eMAILBOX_TYPE type)
    {
        switch (type)
        {
            case eMAILBOX_TYPE.ANNOUNCEMENT:
                mRewardPostList.Clear();
                break;
            case eMAILBOX_TYPE.PERSONAL:
                mSystemPostList.Clear();
                break;
            case eMAILBOX_TYPE.USER_PAGE:
                mGeneralReceivePostList.Clear();
                mGeneralSentPostList.Clear();
                break;
            default:
                mRewardPostList.Clear();
                mSystemPostList.Clear();
                mGeneralReceivePostList.Clear();
                mGeneralSentPostList.Clear();
                break;
        }
    }

    /// <summary>
    /// The mail of the box asked for goes to its tab, which keeps the mail of its current page; the
    /// page stays inside the pages the tab has.
    /// </summary>
    public void SetMailBox(List<Post> posts)
    {
        List<Post> list = GetBoxPostList(mOpenBox);
        list.Clear();
        list.AddRange(posts);
        mCurTabAllPostCnt = list.Count;
        MailMaxPageCheck();

        int first = mCurPage * PAGE_POST_COUNT;
        List<Post> page = list.GetRange(first, System.Math.Min(PAGE_POST_COUNT, list.Count - first));
        list.Clear();
        list.AddRange(page);
    }

    /// <summary>
    /// A mail read: the whole mail (its sender and text) takes the place of its summary.
    /// </summary>
    public void SetReadPost(Post post)
    {
        foreach (List<Post> list in new List<Post>[] { mRewardPostList, mSystemPostList, mGeneralReceivePostList })
        {
            int at = list.FindIndex(p => p.PostID == post.PostID);
            if (at >= 0)
                list[at] = post;
        }
    }

    public void AddTinyPost(Post post)
    {
        mPostList.Add(post);
    }

    public void TinyListClear()
    {
        mPostList.Clear();
    }

    public bool IsNewMail()
    {
        return mPostList.Exists(post => post.IsRead == 0);
    }

    /// <summary>
    /// A new mail the server announced is fetched into the short list.
    /// </summary>
    public void CheckNewMail()
    {
        if (m_bRecvNewMail == false)
            return;

        m_bRecvNewMail = false;
        Singleton<CNetwork>.Instance.GAME_REQ_TINY_MAILINFO();
    }

    /// <summary>
    /// The server announced a new mail.
    /// </summary>
    public void OnRecvNewMail(Post post)
    {
        mPostList.Add(post);
        m_bRecvNewMail = true;
    }
}
