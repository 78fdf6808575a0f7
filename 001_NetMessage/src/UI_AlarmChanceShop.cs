/// <summary>
/// Old GUI alarm of a chance shop win: the item (index1); the go button offers the chance shop.
/// </summary>
public class UI_AlarmChanceShop : UI_AlarmBase
{
	public UI_AlarmChanceShop(GuiControl parent, NetMessage.ANNOUNCE_INFO announceinfo, bool myinfo)
		: base(parent, announceinfo, myinfo, false)
	{
	}

	protected override void SetData()
	{
		mAlarmText = string.Format(AlarmText(1), ItemName(mAnnounceInfo.index1));
	}

	protected override void OKClicked()
	{
		new UI_MoveToChance(GuiManager.Instance.Canvas, mAnnounceInfo);
	}
}
