/// <summary>The item kinds the in-app rows tell apart: a card (a storage item) shows its name.</summary>
public static class ConstEItem
{
    public const gs.ITEM_TYPE eCard = gs.ITEM_TYPE.ITEM_TYPE_ETC;
}
