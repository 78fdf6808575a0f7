/// <summary>
/// Old GUI alarm of an option compose: the option (index2); the go button offers the locker.
/// </summary>
public class UI_AlarmCompose : UI_AlarmBase
{
	public UI_AlarmCompose(GuiControl parent, NetMessage.ANNOUNCE_INFO announceinfo, bool myinfo)
		: base(parent, announceinfo, myinfo, false)
	{
	}

	protected override void SetData()
	{
		mAlarmText = string.Format(AlarmText(1), mAnnounceInfo.index2);
	}

	protected override void OKClicked()
	{
		new UI_MoveToEnchant(GuiManager.Instance.Canvas, mAnnounceInfo);
	}
}
