/// <summary>
/// Old GUI popup of the special sponsor's reward: the reward it brought; OK closes it.
/// </summary>
public class UI_SupportSystemSpecialResult : UI_SupportSystemResult
{
    public UI_SupportSystemSpecialResult(NetMessage.sGAME_ANS_SPONSORSHIP_SPECIALSPONSOR_REWARDINFO info)
        : base(Singleton<LocalizedMgr>.Instance.GetLocalText("SupportSystem_SpecialReward"), info.rewardType, info.rewardValue, info.rewardCount)
    {
    }
}
