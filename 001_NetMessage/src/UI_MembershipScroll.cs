/// <summary>
/// A page scroll holding one UI_MembershipItem per VIP list entry. Stops centre a 498-wide card,
/// and each index shifts 528 scaled pixels further left, so index 1 stops at firstStopWidth minus
/// 528·SCALE.
/// </summary>
public class UI_MembershipScroll : GuiScrollCostomPage
{
	public UI_MembershipScroll(GuiControl parent, bool sale)
        : base(parent, TextureMgr.AlignOPT.CENTER_MID, 0f, -6f, 680, 300f, 1f, 0)
    {
		float stopWidth = 498 * SCALE;
		float firstStopWidth = mRect.width * 0.5f - stopWidth * 0.5f;
		float padding = 30 * SCALE;

        foreach (VIPEffectData item in Singleton<VIPManager>.Instance.ListVIPPresentDatas)
        {
            new UI_MembershipItem(this, item.m_iMembershipID, item.MemberShipType, sale);
            AddStopPosition(firstStopWidth - Singleton<VIPManager>.Instance.ListVIPPresentDatas.IndexOf(item) * (stopWidth + padding));
        }
    }
}
