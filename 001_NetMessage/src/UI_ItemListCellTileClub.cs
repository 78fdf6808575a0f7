/// <summary>
/// The slots of a club's compose option abilities (InvenItemBase.GetClubOptionAbility, indexed
/// like the item's four abilities) under the names the item cells show them by.
/// </summary>
public enum UI_ItemListCellTileClub
{
    OPTION_WIND = 0,
    OPTION_FAIRWAY = 1,
    OPTION_FARTY = 2,
    OPTION_GREEN = 3,
}
