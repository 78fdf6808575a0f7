/// <summary>
/// Old GUI alarm of an enchant: the item (index1) and its level (index2); the go button offers the locker.
/// </summary>
public class UI_AlarmEnchant : UI_AlarmBase
{
	public UI_AlarmEnchant(GuiControl parent, NetMessage.ANNOUNCE_INFO announceinfo, bool myinfo)
		: base(parent, announceinfo, myinfo, false)
	{
	}

	protected override void SetData()
	{
		mAlarmText = string.Format(AlarmText(1), ItemName(mAnnounceInfo.index1), mAnnounceInfo.index2);
	}

	protected override void OKClicked()
	{
		new UI_MoveToEnchant(GuiManager.Instance.Canvas, mAnnounceInfo);
	}
}
