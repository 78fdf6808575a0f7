/// <summary>
/// Play the hole with a use item of this kind equipped.
/// </summary>
public class QuestTypeItemTypeEquipCheck : QuestTypeBase
{
    public QuestTypeItemTypeEquipCheck(int nValue, int nRound, int nCount)
        : base(nValue, nRound, nCount)
    {
    }

    protected override bool IsSuccess(int nUseItemType)
    {
        return Singleton<InvenManager>.Instance.GetEquipUse((NetMessage.eUSEITEM_TYPE)nUseItemType) != null;
    }
}
