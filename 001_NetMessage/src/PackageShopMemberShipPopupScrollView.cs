/// <summary>
/// Builds the membership purchase list from the VIP present data in reverse order. It leaves out
/// offers whose effect Index is at or below the player's current membership. When both the current
/// membership and an offer are period VIP memberships, that offer is left out too. Each row gets
/// the VIP data and m_Sale.
/// </summary>
public class PackageShopMemberShipPopupScrollView : InfinityScrollViewController {
    public bool m_Sale;
    public int m_itemId;
    public override void AddChild()
    {
        for(int i=Singleton<VIPManager>.Instance.ListVIPPresentDatas.Count-1;i>=0;i--)
        {
            VIPEffectData vip = Singleton<VIPManager>.Instance.GetVIPEffect(Singleton<VIPManager>.Instance.GetMyMembership(false));

            if (vip != null && vip.Index >= Singleton<VIPManager>.Instance.GetVIPEffect(Singleton<VIPManager>.Instance.ListVIPPresentDatas[i].m_iMembershipID).Index)
            {
                continue;
            }
            if (vip != null && Singleton<VIPManager>.Instance.IsPeriodVIPMember(vip.m_iMembershipID) && Singleton<VIPManager>.Instance.IsPeriodVIPMember(Singleton<VIPManager>.Instance.ListVIPPresentDatas[i].m_iMembershipID))
            {
                continue;
            }

            m_InfinityScrollView.AddChild(m_InfinityScrollView.m_Prefabs[0].gameObject, Singleton<VIPManager>.Instance.ListVIPPresentDatas[i], m_Sale);
        }
    }
}
