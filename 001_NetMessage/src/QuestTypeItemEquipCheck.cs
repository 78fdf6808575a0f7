/// <summary>
/// Play the hole with this item (club, golf bag or use item) equipped.
/// </summary>
public class QuestTypeItemEquipCheck : QuestTypeBase
{
    public QuestTypeItemEquipCheck(int nValue, int nRound, int nCount)
        : base(nValue, nRound, nCount)
    {
    }

    protected override bool IsSuccess(int nItemID)
    {
        InvenManager kInven = Singleton<InvenManager>.Instance;
        if (kInven.GetEquipClubItemId() == nItemID || kInven.GetEquipGolfBagItemId() == nItemID)
            return true;
        foreach (NetMessage.eUSEITEM_TYPE eType in System.Enum.GetValues(typeof(NetMessage.eUSEITEM_TYPE)))
        {
            if (kInven.GetEquipUseItemId(eType) == nItemID)
                return true;
        }
        return false;
    }
}
