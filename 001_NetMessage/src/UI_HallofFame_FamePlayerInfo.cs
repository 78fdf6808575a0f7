/*
 * Side panel with details of the hall-of-fame member selected in HallOfFameManager. SetDate shows
 * the panel and fills guild name, nick, icon and flag from the detail record and the selected
 * member. It fills four condition rows from the fame data, then reloads the member models when a
 * detail record is given. OnClose and OnOpen slide the panel out and in with DOTween. isLoaded
 * links the two: Init and OnClose clear it, and the end of SetDate sets it.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

#region Exception
public class UI_HallofFame_FamePlayerInfo : UIBase
{

    #region Data
    #endregion

    #region Init
    private NetMessage.HOLE_OF_FAME_MEMBER_DETAIL pDataDetail;
    private NetMessage.HOLE_OF_FAME_DATA pData;

    public GameObject m_objSelf;
    public UIText m_txtNick;
    public UIText m_txtGuildName;
    public Image m_imgIcon;
    public Image m_imgNation;
    public UIText[] m_txtConditionTitle = new UIText[4];
    public UIText[] m_txtConditionValue = new UIText[4];
    private const int CONDITION_CNT = 4;
    /// <summary>
    /// True once SetDate has finished since the last Init or OnClose; the close tween checks it to
    /// decide whether to slide back in.
    /// </summary>
    private bool isLoaded = false;

    public void Init()
    {
        m_objSelf.SetActive(false);
        Singleton<HallOfFameManager>.Instance.DelModels();
        isLoaded = false;
    }


    public void SetDate(NetMessage.HOLE_OF_FAME_DATA aHOLE_OF_FAME_DATA, NetMessage.HOLE_OF_FAME_MEMBER_DETAIL aHOLE_OF_FAME_MEMBER_DETAIL = null)
    {
        if (!m_objSelf.activeSelf) m_objSelf.SetActive(true);
        pData = aHOLE_OF_FAME_DATA;
        pDataDetail = aHOLE_OF_FAME_MEMBER_DETAIL;

        if (pDataDetail != null)
        {
            string GuildName = CUtilPlugin.Instance.MakeString(pDataDetail.guildName);
            // An empty guild name shows a localized fallback text instead.
            if (string.IsNullOrEmpty(GuildName))
                m_txtGuildName.text = Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_2108");
            else
                m_txtGuildName.text = GuildName;

            if (Singleton<HallOfFameManager>.Instance.m_SelectedHallOfFameMain != null) m_txtNick.text = Singleton<HallOfFameManager>.Instance.m_SelectedHallOfFameMain.m_strLoginID;

            // m_SelectedHallOfFameMain is checked for null here, as on the line above.
            if (Singleton<HallOfFameManager>.Instance.m_SelectedHallOfFameMain != null && Singleton<HallOfFameManager>.Instance.m_SelectedHallOfFameMain.m_nIconID != 0)
            {
                if (Singleton<IconManager>.Instance.GetIconData(Singleton<HallOfFameManager>.Instance.m_SelectedHallOfFameMain.m_nIconID) != null)
                {
                    m_imgIcon.gameObject.SetActive(true);
                    // The icon file name loses its .png suffix and gains the Icon/ prefix to form
                    // the sprite path.
                    string iconpath = Singleton<IconManager>.Instance.GetIconData(Singleton<HallOfFameManager>.Instance.m_SelectedHallOfFameMain.m_nIconID).m_strIconImg.Replace(".png", string.Empty);
                    m_imgIcon.sprite = UIManager.GetSprite("Icon/" + iconpath);
                }
                else
                    m_imgIcon.gameObject.SetActive(false);
            }
            else
                m_imgIcon.gameObject.SetActive(false);

            if (Singleton<HallOfFameManager>.Instance.m_SelectedHallOfFameMain != null) m_imgNation.sprite = UIManager.GetSprite(UIManager.GetCountryFlagName(Singleton<HallOfFameManager>.Instance.m_SelectedHallOfFameMain.m_strNatinalCode));
        }

        // The flag is set again outside the detail check, so calls without a detail record still
        // update it.
        if (Singleton<HallOfFameManager>.Instance.m_SelectedHallOfFameMain != null) m_imgNation.sprite = UIManager.GetSprite(UIManager.GetCountryFlagName(Singleton<HallOfFameManager>.Instance.m_SelectedHallOfFameMain.m_strNatinalCode));

        // Row i takes its title from Fame_Info_List_00 to _03 and its value from fameRecord[i +
        // 1], so entries 1 to 4 are shown; pData must be set and fameRecord must hold at least
        // five entries.
        for (var i = 0; i < CONDITION_CNT; i++)
        {
            if (i >= m_txtConditionTitle.Length)
                continue;

            string res = Singleton<LocalizedMgr>.Instance.GetLocalText(string.Format("Fame_Info_List_{0:00}", i));
            m_txtConditionTitle[i].text = res;

            res = string.Format(Singleton<LocalizedMgr>.Instance.GetLocalText("Fame_Info_Count"), pData.fameRecord[i + 1]);
            m_txtConditionValue[i].text = res;
        }


        if (pDataDetail != null)
        {
            // The old models are removed before the new member's models are set.
            Singleton<HallOfFameManager>.Instance.DelModels();
            Singleton<HallOfFameManager>.Instance.SetModels(pDataDetail);
        }

        isLoaded = true;
    }
    #endregion

    #region UIBase
    public override void OnReflesh()
    {
        base.OnReflesh();

        OnOpen();
    }

    #endregion

    #region Logic
    public void OnClose()
    {
        isLoaded = false;
        // Slides the anchor x to 183 over 0.1 seconds. If SetDate runs during the slide, isLoaded
        // is true again when it ends, and the panel slides back in.
        m_objSelf.GetComponent<RectTransform>().DOAnchorPosX(183f, 0.1f).OnComplete(
            () => { if(isLoaded) OnOpen(); }
            );
    }

    public void OnOpen()
    {
        // A slide already running on the panel blocks this one, which is why OnClose reopens from
        // its completion callback.
        if (!DOTween.IsTweening(m_objSelf.GetComponent<RectTransform>()))
        {
            m_objSelf.GetComponent<RectTransform>().DOAnchorPosX(-210f, 0.1f);
        }
    }

    #endregion

    #region SwipeBack

    #endregion
}
#endregion
