/// <summary>
/// Reads the data of the items, the locker, the workshop and the shops, in the order the managers
/// need each other (goods and fashion sets look their items up): GAMEDATA/ItemScript,
/// SetItemScript, ShopScript (with the lobby's quick shop offers), ItemSortScript, the locker expansion's
/// InventoryScript, EnchantScript (enchant tables, the old enchant
/// window's use items and recipes), ItemSkillScript, the package shop's PackageShopScript and the
/// chance shop's ChanceShopScript. The trophy and trophy-shop managers, the package expansions
/// (PackageScript), the workshop's compose, transcend and combine tables and the memberships read
/// their data themselves when first used; the in-app tables are read by InAppScript. CEngine's
/// data loading calls LoadAll; the tables are read once.
/// </summary>
public static class ItemDataLoader
{
    public const string ITEM_SCRIPT = "GAMEDATA/ItemScript";
    public const string SET_ITEM_SCRIPT = "GAMEDATA/SetItemScript";
    public const string SHOP_SCRIPT = "GAMEDATA/ShopScript";
    public const string INVENTORY_SCRIPT = "GAMEDATA/InventoryScript";
    public const string ENCHANT_SCRIPT = "GAMEDATA/EnchantScript";
    public const string ITEM_SKILL_SCRIPT = "GAMEDATA/ItemSkillScript";
    public const string PACKAGE_SHOP_SCRIPT = "GAMEDATA/PackageShopScript";
    public const string CHANCE_SHOP_SCRIPT = "GAMEDATA/ChanceShopScript";

    public static bool Loaded { get; private set; }

    public static void LoadAll()
    {
        if (Loaded)
            return;
        Singleton<ItemManager>.Instance.Parse(ITEM_SCRIPT);
        Singleton<FashionSetManager>.Instance.Parse(SET_ITEM_SCRIPT);
        Singleton<GoodsManager>.Instance.Parse(SHOP_SCRIPT);
        Singleton<MainShopManager>.Instance.Parse(SHOP_SCRIPT);
        _ = Singleton<LockerFunctionsManager>.Instance; // reads ItemSortScript when made
        Singleton<InvenManager>.Instance.ParseInventoryInfo(INVENTORY_SCRIPT);

        Singleton<EnchantManager>.Instance.ParseEnchant(ENCHANT_SCRIPT);
        XMLDoc enchant = new XMLDoc(ENCHANT_SCRIPT, false);
        Singleton<EnchantManager>.Instance.ParseRecipe(enchant);
        Singleton<EnchantInfoManager>.Instance.ParseEnchantUseItem(enchant);

        Singleton<ItemSkillLevelMgr>.Instance.Parse(ITEM_SKILL_SCRIPT);
        Singleton<PackageMananger>.Instance.Parse(PACKAGE_SHOP_SCRIPT);
        Singleton<ChanceShopDataManager>.Instance.Parse(CHANCE_SHOP_SCRIPT);
        Loaded = true;
    }
}
