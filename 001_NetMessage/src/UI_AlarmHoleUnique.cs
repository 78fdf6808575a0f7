/// <summary>
/// Old GUI alarm of a hole-in-one with a unique item (index1).
/// </summary>
public class UI_AlarmHoleUnique : UI_AlarmBase
{
	public UI_AlarmHoleUnique(GuiControl parent, NetMessage.ANNOUNCE_INFO announceinfo, bool myinfo)
		: base(parent, announceinfo, myinfo, false)
	{
	}

	protected override void SetData()
	{
		mAlarmText = string.Format(AlarmText(1), ItemName(mAnnounceInfo.index1));
	}

	protected override void OKClicked()
	{
		Singleton<CNetwork>.Instance.GAME_REQ_CELEB_SERV_ALARM(mAnnounceInfo.type, mAnnounceInfo.announceKey);
	}
}
