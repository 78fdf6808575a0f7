/*
 * Shows a popup summarising a trophy room "take all" reward. Initalize reads a reward type, a hole
 * count and a reward count from its argument array. It picks a localized title and info text by
 * reward type, then fills the icon, count and text widgets. Both buttons only close the popup.
 */
using UnityEngine;
using UnityEngine.UI;

using gs;

public class UI_MessageBox_TrophyRoom_TakeAllPopup : UIBase
{
    NetMessage.ePLUS_TYPE m_Rewardtype;

    // 객체
    public Image m_imgRewardIcon;
    public UIText m_txtRewardCount;
    public UIText m_txtRewardInfo;
    public UIText m_txtRewardTitle;

    // 객체 셋팅
    public override bool IsPopup { get { return true; } }

    public override void Initalize(params object[] obj)
    {
        base.Initalize(obj);

        // The caller must pass at least three arguments in this order: an ePLUS_TYPE, an int and
        // an int. Unboxing throws if an entry is missing or has another boxed type.
        m_Rewardtype = (NetMessage.ePLUS_TYPE)obj[0];

        int holecount = (int)obj[1];
        int rewardcount = (int)obj[2];

        string Title = string.Empty;
        string InfoText = string.Empty;

        // Skin and swing tracer share the Star strings, and ball and title share the GP strings.
        // Any other type gets the ETC title but still uses the Star info text, with the hole count
        // filled into its placeholder.
        switch (m_Rewardtype)
        {
            case NetMessage.ePLUS_TYPE.PT_RANDBOX_SKIN:
            case NetMessage.ePLUS_TYPE.PT_SWING_TRACER:
            {
                Title = Singleton<LocalizedMgr>.Instance.GetLocalText("Trophyroom_Get_All_Star_Title", true);
                InfoText = string.Format(Singleton<LocalizedMgr>.Instance.GetLocalText("Trophyroom_Get_All_Star_Get", true), holecount);
            }
            break;
            case NetMessage.ePLUS_TYPE.PT_RANDBOX_BALL:
            case NetMessage.ePLUS_TYPE.PT_RANDBOX_TITLE:
            {
                Title = Singleton<LocalizedMgr>.Instance.GetLocalText("Trophyroom_Get_All_GP_Title", true);
                InfoText = string.Format(Singleton<LocalizedMgr>.Instance.GetLocalText("Trophyroom_Get_All_GP_Get", true), holecount);
            }
            break;
            default:
            {
                Title = Singleton<LocalizedMgr>.Instance.GetLocalText("Trophyroom_Get_All_ETC_Title", true);
                InfoText = string.Format(Singleton<LocalizedMgr>.Instance.GetLocalText("Trophyroom_Get_All_Star_Get", true), holecount);
            }
            break;
        }

        m_txtRewardTitle.text = Title;

        // 기본타입 아이콘
        m_imgRewardIcon.sprite = UIManager.GetPlusItemIconSprite(m_Rewardtype, 0, true);

        // The reward count gets an "x" prefix, so 5 is shown as "x5".
        m_txtRewardCount.text = string.Format("x{0}", rewardcount);
        m_txtRewardInfo.text = InfoText;
    }

    // 버튼 이벤트
    public void OnTakeitAll()
    {
        // Taking all and cancelling both just pop this popup with the same argument.
        UIManager.Instance.Pop(true);
    }

    public void OnCancel()
    {
        UIManager.Instance.Pop(true);
    }
}
