using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// One mail of the post box lists (MailListScrollViewController): sender, text, date sent and the
/// sender's profile picture and flag once the hub has sent them (SetProfile).
/// </summary>
public class MailListCellview : InfinityCell
{
    public UIText m_txtNick;
    public UIText m_txtContent;
    public UIText m_txtDate;
    public RawImage m_imgProfile;
    public Image m_imgFlag;

    /// <summary>
    /// Hub id of the sender.
    /// </summary>
    public long mUid;

    private Post m_Post;

    public override void SetData(params object[] data)
    {
        base.SetData(data);

        m_Post = data[0] as Post;
        if (m_Post == null)
            return;

        mUid = m_Post.Uid;
        m_txtNick.text = m_Post.SendUserNick;
        m_txtContent.text = m_Post.Content;
        m_txtDate.text = m_Post.SendDate.ToShortDateString();

        SetProfile(Singleton<HubProfileTexMgr>.Instance.GetUrl(mUid), Singleton<HubProfileTexMgr>.Instance.GetCountry(mUid));
    }

    /// <summary>
    /// The row's buttons: read asks for the whole mail (its sender and text), receive takes its
    /// attachment, delete throws it away.
    /// </summary>
    public void OnReadBtn()
    {
        Singleton<CNetwork>.Instance.GAME_REQ_READ_MAIL(m_Post.PostID);
    }

    public void OnReceiveBtn()
    {
        Singleton<CNetwork>.Instance.GAME_REQ_RECV_MAILITEM(m_Post);
    }

    public void OnDeleteBtn()
    {
        Singleton<CNetwork>.Instance.GAME_REQ_DELETE_MAIL(m_Post.PostID);
    }

    /// <summary>
    /// The profile picture from url and the flag of the country; an empty url hides the picture.
    /// </summary>
    public void SetProfile(string url, string country)
    {
        if (string.IsNullOrEmpty(url))
        {
            m_imgProfile.gameObject.SetActive(false);
        }
        else
        {
            m_imgProfile.gameObject.SetActive(true);
            UIManager.Instance.LoadWWWTexture(url, m_imgProfile);
        }

        m_imgFlag.sprite = UIManager.GetSprite(UIManager.GetCountryFlagName(country));
    }
}
