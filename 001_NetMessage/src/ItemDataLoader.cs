/// <summary>
/// Reads the data of the items, the locker, the workshop and the shops, in the order the managers
/// need each other (goods and fashion sets look their items up): GAMEDATA/ItemScript,
/// SetItemScript, ShopScript, ItemSortScript, EnchantScript (enchant tables, the old enchant
/// window's use items and recipes) and ItemSkillScript. The trophy and trophy-shop managers read
/// GAMEDATA/TrophyScript themselves when first used. CEngine's data loading calls LoadAll once.
/// </summary>
public static class ItemDataLoader
{
    public const string ITEM_SCRIPT = "GAMEDATA/ItemScript";
    public const string SET_ITEM_SCRIPT = "GAMEDATA/SetItemScript";
    public const string SHOP_SCRIPT = "GAMEDATA/ShopScript";
    public const string ITEM_SORT_SCRIPT = "GAMEDATA/ItemSortScript";
    public const string ENCHANT_SCRIPT = "GAMEDATA/EnchantScript";
    public const string ITEM_SKILL_SCRIPT = "GAMEDATA/ItemSkillScript";

    public static bool Loaded { get; private set; }

    public static void LoadAll()
    {
        Singleton<ItemManager>.Instance.Parse(ITEM_SCRIPT);
        Singleton<FashionSetManager>.Instance.Parse(SET_ITEM_SCRIPT);
        Singleton<GoodsManager>.Instance.Parse(SHOP_SCRIPT);
        Singleton<LockerFunctionsManager>.Instance.Parse(ITEM_SORT_SCRIPT);

        Singleton<EnchantManager>.Instance.ParseEnchant(ENCHANT_SCRIPT);
        XMLDoc enchant = new XMLDoc(ENCHANT_SCRIPT, false);
        Singleton<EnchantManager>.Instance.ParseRecipe(enchant);
        Singleton<EnchantInfoManager>.Instance.ParseEnchantUseItem(enchant);

        Singleton<ItemSkillLevelMgr>.Instance.Parse(ITEM_SKILL_SCRIPT);
        Loaded = true;
    }
}
