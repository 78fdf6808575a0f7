/*
 * Shows a popup license card for a grade and nickname passed to Initalize. The card uses a
 * grade-dependent background, the logged-in user's profile texture, today's date and the grade
 * name. OnEnter creates a stamp animation that OnExit destroys before refreshing the UI. Clicking
 * the card closes the popup and shows a follow-up message for some grades.
 */
using UnityEngine;
using UnityEngine.UI;
using NetMessage;
using gs;

public class UILicense : UIAutoLinkBase
{
    public Image m_LicenceBG;
    public RawImage m_ProfileTex;

    public UIText m_LicenseGetTime;
    public UIText m_GradeName;
    public UIText m_NickName;

    private int m_Grade;
    private GameObject m_Stamp;

    private string m_strNickName = string.Empty;

    public override bool IsPopup { get { return true; } }

    public override void OnEnter()
    {
        base.OnEnter();

        // The stamp object is kept so OnExit can destroy it.
        m_Stamp = UIManager.Instance.CreateUIAnimation("TinyAni/approved", AnchorPresets.MiddleCenter, new Vector2(-264, 114), OnStampFinishCall);
    }

    public override void Initalize(params object[] obj)
    {
        base.Initalize(obj);

                // obj must hold an int and then a string, because these casts throw on any other
                // types.
                m_Grade = (int)obj[0];
        m_strNickName = (string)obj[1];

        // Grades below 6 share the default background, and higher grades build a sprite name from
        // GradeImgInitial.
        if (m_Grade < 6)
        {
            m_LicenceBG.sprite = UIManager.GetSprite("License/ios_img_license_bg");
        }
        else
        {
            string licenceBGSpriteName = string.Format("ios_img_license_bg_{0}", gsString.GradeImgInitial(m_Grade));
            m_LicenceBG.sprite = UIManager.GetSprite(string.Format("License/{0}", licenceBGSpriteName));
        }

        string url = Singleton<HubProfileTexMgr>.Instance.GetUrl(Singleton<LoginData>.Instance.uid);
        // A null or empty URL clears the texture, so no earlier profile image stays visible.
        if (!string.IsNullOrEmpty(url))
        {
            UIManager.Instance.LoadWWWTexture(url, m_ProfileTex);

        }
        else
        {
            m_ProfileTex.texture = null;
        }

        // The local date is formatted with the localized year-month-day pattern.
        System.DateTime currentTime = System.DateTime.Now;
        m_LicenseGetTime.text = string.Format(LocalizedMgr.Instance.GetLocalText("strkey_YYMMDD", true), currentTime.Year, currentTime.Month, currentTime.Day); 

        m_GradeName.text = "\"" + gsString.GradeEngBig((eCHAR_GRADE)m_Grade) + "\"";

        m_NickName.text = m_strNickName;
    }

    public override void OnExit()
    {
        base.OnExit();
        Destroy(m_Stamp);
        UIManager.Instance.OnReflesh();
    }

    private void OnStampFinishCall()
    {
    }

    public void OnLicenceCLick()
    {
        // The popup is popped before any message box is shown.
        Pop(false);

        string title = string.Empty;

        // Grades not listed here leave the title empty.
        switch (m_Grade)
        {
            case (int)eCHAR_GRADE.BRONZE: title = "SOURCECODE_2733"; break;
            case (int)eCHAR_GRADE.SILVER: title = "SOURCECODE_2733"; break;
            case (int)eCHAR_GRADE.GOLD: title = "SOURCECODE_2734"; break;
            case (int)eCHAR_GRADE.PLATINUM: title = "SOURCECODE_2733"; break;
            case (int)eCHAR_GRADE.DIAMOND: title = "SOURCECODE_2735"; break;
        }

        // Only grades below 6 other than PLATINUM get the message.
        if (m_Grade < 6 && m_Grade != (int)eCHAR_GRADE.PLATINUM)
        {
            UIManager.Instance.OnYes(LocalizedMgr.Instance.GetLocalText(title, true), null, ConstEHeader.EHTYPE.EH_NONE, null, LocalizedMgr.Instance.GetLocalText("SOURCECODE_72", true));
        }

        if (BundleManager.Instance.GetAddDownLoadCheck())
        {
            return;
        }
    }


}
