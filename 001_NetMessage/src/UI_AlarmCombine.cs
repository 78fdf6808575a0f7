/// <summary>
/// Old GUI alarm of a combine: the item (index1); the go button offers the locker.
/// </summary>
public class UI_AlarmCombine : UI_AlarmBase
{
	public UI_AlarmCombine(GuiControl parent, NetMessage.ANNOUNCE_INFO announceinfo, bool myinfo)
		: base(parent, announceinfo, myinfo, false)
	{
	}

	protected override void SetData()
	{
		mAlarmText = string.Format(AlarmText(1), ItemName(mAnnounceInfo.index1));
	}

	protected override void OKClicked()
	{
		new UI_MoveToEnchant(GuiManager.Instance.Canvas, mAnnounceInfo);
	}
}
