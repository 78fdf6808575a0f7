/*
 * Opens the daily bonus popup for one of four types. It shows the matching bonus panel, fills the
 * reward rows from DailyManager and sets the title and text. The chosen type is kept so OnReflesh
 * can run Initalize again and rebuild the rows.
 */
using UnityEngine;

public class UI_DailyBonus : UIBase {

    public enum eDailyBonusType
    {
        DAILYCHECK = 0,     // 일일 보상
        NEW = 1,            // 신규
        COMEBACK = 2,       // 컴백
        VIP = 3,            // VIP
        MAX,
    }

    /// <summary>
    /// Indexed by eDailyBonusType, so entries must follow the enum order and every slot up to MAX
    /// needs an object.
    /// </summary>
    public DailyBonusBase[] BonusObj = new DailyBonusBase[(int)eDailyBonusType.MAX];
    public UIText TitleText;
    public UIText DailyExplanation;
    public GameObject RewardParent;

    private eDailyBonusType m_CurrentType;

    public DailyRewardItem[] RewardItem;

    public override bool IsPopup { get { return true; } }

    public override void OnEnter()
    {
        base.OnEnter();
    }

    public override void Initalize(params object[] obj)
    {
        base.Initalize(obj);

        // obj[0] must be an eDailyBonusType.
        eDailyBonusType type = (eDailyBonusType)obj[0];
        // Every panel is hidden first, so only the chosen one stays visible.
        for(int i=0;i<BonusObj.Length; ++i)
        {
            BonusObj[i].gameObject.SetActive(false);
        }
        BonusObj[(int)type].gameObject.SetActive(true);
        BonusObj[(int)type].Initalize();

        RewardParent.gameObject.SetActive(true);
        switch (type)
        {
            case eDailyBonusType.NEW:
                {
                    int idx = 0;
                    // At most RewardItem.Length rows are filled; extra data is ignored and unused
                    // rows keep what they held.
                    foreach (DailyRewardData data in Singleton<DailyManager>.Instance.BeginnerReward)
                    {
                        if (idx >= RewardItem.Length)
                            break;

                        RewardItem[idx].Initalize(data);
                        idx++;
                    }

                    TitleText.text = Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_1688");
                    DailyExplanation.text = Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_1691");
                }
                break;
            case eDailyBonusType.COMEBACK:
                {
                    int idx = 0;
                    foreach (DailyRewardData data in Singleton<DailyManager>.Instance.CombackReward)
                    {
                        if (idx >= RewardItem.Length)
                            break;

                        RewardItem[idx].Initalize(data);
                        idx++;
                    }

                    TitleText.text = Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_1689");
                    DailyExplanation.text = Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_1691");
                }
                break;
            case eDailyBonusType.DAILYCHECK:
                {
                    DailyData dailyData = Singleton<DailyManager>.Instance.GetDailyData();
                    if (dailyData != null)
                    {
                        int index = 0;
                        // Rows are filled in the dictionary's enumeration order. Nothing is filled
                        // when DailyManager returns no data.
                        foreach (var item in dailyData.m_sRewardData)
                        {
                            RewardItem[index++].Initalize(item.Value);
                        }
                    }

                    TitleText.text = Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_879");     // 일일보상
                    // The text is formatted with the player's daily mileage points.
                    DailyExplanation.text = string.Format(Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_1020"), 
                        Singleton<MileageManager>.Instance.GetMileagePoint(MileagePointInfo.MileagePointType.eDaily));       // 일일점수
                }
                break;
            case eDailyBonusType.VIP:
                {
                    // VIP shows no reward rows.
                    RewardParent.gameObject.SetActive(false);
                    
                    TitleText.text = Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_1120");     // VIP 혜택
                    DailyExplanation.text = Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_1122");
                }
                break;
            default:
                break;
        }

        // Stored for OnReflesh.
        m_CurrentType = type;
    }

    public override void OnReflesh()
    {
        base.OnReflesh();

        // Rebuilds the popup with the stored type, refreshing every row.
        Initalize(new object[] { m_CurrentType });
    }
}
