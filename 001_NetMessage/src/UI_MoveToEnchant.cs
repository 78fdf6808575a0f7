/// <summary>
/// The old GUI follow-up bar of an item alarm: go to the locker's club tab.
/// </summary>
public class UI_MoveToEnchant : UI_AlarmBase
{
	private string mText = string.Empty;

	public UI_MoveToEnchant(GuiControl parent, NetMessage.ANNOUNCE_INFO announceinfo)
		: base(parent, announceinfo, false, false)
	{
	}

	// the category's second text asks whether to go
	protected override void SetData()
	{
		mText = AlarmText(2);
	}

	protected override void OKClicked()
	{
		if (Singleton<RoomManager>.Instance.IsMultiGame())
		{
			Singleton<CNetwork>.Instance.GAME_REQ_ROOM_LEAVE();
		}
		GolfShopActionMgr.Instance.mSelectLockerTap = UI_ShopRightBorderBase.TapIndex.CLUB;
		CSceneMgr.Instance.UIEvent(ConstEHeader.EHTYPE.EH_GUI_GO_TO_LOCKERCLUB, "aaavvv");
	}

	// the category's first or second text
	private string AlarmText(int idx)
	{
		AlarmData data = ServerAlarmMgr.Instance.GetData((NetMessage.eSUCCESS_CATEGORY)mAnnounceInfo.type);
		if (data == null)
			return string.Empty;
		return LocalizedMgr.Instance.GetLocalText(idx == 1 ? data.text1 : data.text2);
	}


	public override void Draw(UnityEngine.Material mat)
	{
		base.Draw(mat);
		float sc = TextureMgr.Instance.SCALE;
		TextureMgr.Instance.DrawFont("font20", mRect.x + 220.0f * sc, mRect.y + 40.0f * sc, mText, UnityEngine.Color.white, TextureMgr.AlignOPT.LEFT_MID, 0, 0.85f);
	}
}
