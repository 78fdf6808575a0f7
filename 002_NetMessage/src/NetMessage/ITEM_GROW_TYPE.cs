namespace NetMessage {
  /// <summary>
  /// MAX equals the number of growth types (6) and serves as a count, so it must stay last.
  /// </summary>
  public enum ITEM_GROW_TYPE {
    ITEM_GROW_ENCHANT = 0,
    ITEM_GROW_COMPOSE = 1,
    ITEM_GROW_SKILLUP = 2,
    ITEM_GROW_COMBINE = 3,
    ITEM_GROW_TRANSCEND = 4,
    ITEM_GROW_TRANSCEND_REVISION = 5,
    ITEM_GROW_MAX = 6,
    eGROW_AvatarItem = 7,
    eGROW_AvatarItemConvert = 8,
    eGROW_ClubConvert = 9,
    eGROW_ItemEnchant = 10,
    eGROW_ItemEnchantV2 = 11,
    eGROW_Tattoo = 12,
  };
};
