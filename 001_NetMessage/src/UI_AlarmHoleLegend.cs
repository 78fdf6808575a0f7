/// <summary>
/// Old GUI alarm of a hole-in-one with a legend item (index1).
/// </summary>
public class UI_AlarmHoleLegend : UI_AlarmBase
{
	private string mText = string.Empty;

	public UI_AlarmHoleLegend(GuiControl parent, NetMessage.ANNOUNCE_INFO announceinfo, bool myinfo)
		: base(parent, announceinfo, myinfo, false)
	{
	}

	protected override void SetData()
	{
		mText = string.Format(AlarmText(1), ItemName(mAnnounceInfo.index1));
	}

	protected override void OKClicked()
	{
		Singleton<CNetwork>.Instance.GAME_REQ_CELEB_SERV_ALARM((byte)mAnnounceInfo.type, mAnnounceInfo.announceKey);
	}

	// the category's first or second text, and an item's name
	private string AlarmText(int idx)
	{
		AlarmData data = ServerAlarmMgr.Instance.GetData((NetMessage.eSUCCESS_CATEGORY)mAnnounceInfo.type);
		if (data == null)
			return string.Empty;
		return LocalizedMgr.Instance.GetLocalText(idx == 1 ? data.text1 : data.text2);
	}

	private string ItemName(int itemId)
	{
		ItemBase item = Singleton<ItemManager>.Instance.GetItem(itemId);
		return item != null ? LocalizedMgr.Instance.GetLocalText(item.m_strName) : string.Empty;
	}

	public override void Draw(UnityEngine.Material mat)
	{
		base.Draw(mat);
		float sc = TextureMgr.Instance.SCALE;
		TextureMgr.Instance.DrawFont("font20", mRect.x + 220.0f * sc, mRect.y + 40.0f * sc, mText, UnityEngine.Color.white, TextureMgr.AlignOPT.LEFT_MID, 0, 0.85f);
	}
}
