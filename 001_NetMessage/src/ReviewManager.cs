using System.Collections.Generic;
using System.Xml;
using UnityEngine;

/// <summary>
/// The levels at which the player is asked to review the game in the store, each with its
/// message (GAMEDATA/ReviewScript, /db/Review_Set/Review_Info Level, Msg; without the file the
/// player is never asked). The answer is kept in PlayerPrefs "ReviewPopup": 1 once the player
/// went to the store or declined for good.
/// </summary>
public class ReviewManager : Singleton<ReviewManager>
{
    private Dictionary<int, string> m_dicLevelMsg = new Dictionary<int, string>();
    private bool m_bLoaded = false;

    public void Init()
    {
        if (m_bLoaded)
            return;
        m_bLoaded = true;

        XMLDoc kXML = new XMLDoc("GAMEDATA/ReviewScript");
        foreach (XmlNode kNode in kXML.SelectNodes("/db/Review_Set/Review_Info"))
        {
            XmlElement kElement = kNode as XmlElement;
            int level;
            if (kElement != null && int.TryParse(kElement.GetAttribute("Level"), out level))
                m_dicLevelMsg[level] = kElement.GetAttribute("Msg");
        }
    }

    public bool CheckLevel(int level)
    {
        Init();
        return m_dicLevelMsg.ContainsKey(level);
    }

    public string GetLevelMsg(int level)
    {
        Init();
        string key;
        if (!m_dicLevelMsg.TryGetValue(level, out key))
            return string.Empty;
        return Singleton<LocalizedMgr>.Instance.GetLocalText(key);
    }

    public void SetAnswered()
    {
        PlayerPrefs.SetInt("ReviewPopup", 1);
        PlayerPrefs.Save();
    }
}

/// <summary>
/// The review request: "review" opens the store page (local text URL_REVIEW) and is not asked
/// again, "later" only closes. Either way the callback (the next level-up popup) runs after.
/// </summary>
public class UI_ReviewPopup : UI_MessageBox
{
    public enum POPUP_TYPE
    {
        REVIEW,
    }

    private System.Action m_callback;
    private POPUP_TYPE m_eType;

    public UI_ReviewPopup(GuiControl parent, string msg, System.Action callback, POPUP_TYPE eType)
        : base(msg, false, eMsgBoxAlign.CENTER)
    {
        m_callback = callback;
        m_eType = eType;
        leftButton = new UI_MessageBoxSmallBtn(this, Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_242"), "font30", Color.white, TextureMgr.AlignOPT.CENTER_MID, -105f, 97f, ConstEHeader.EHTYPE.GUI_EVENT_NONE);
        rightButton = new UI_MessageBoxSmallBtn(this, Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_327"), "font30", Color.white, TextureMgr.AlignOPT.CENTER_MID, 105f, 97f, ConstEHeader.EHTYPE.GUI_EVENT_NONE);
    }

    protected override void RunEvent(GuiControl sender, string args)
    {
        if (args == "clicked")
        {
            if (sender == rightButton && m_eType == POPUP_TYPE.REVIEW)
            {
                Singleton<ReviewManager>.Instance.SetAnswered();
                Application.OpenURL(Singleton<LocalizedMgr>.Instance.GetLocalText("URL_REVIEW"));
            }
            Destroy(false);
            if (m_callback != null)
                m_callback();
            return;
        }
        base.RunEvent(sender, args);
    }
}
