/// <summary>
/// Where a package is sold.
/// </summary>
public enum eShopPosition
{
    SHOP = 0,
    NORMAL = SHOP,
    PACKAGE = 1,
    LIMIT = 2,
    LIMITSHOP = LIMIT,
}
