/*
 * Numbers six item growth kinds 0 to 5, with ITEM_GROW_MAX as their count; each eGROW_ name only
 * repeats one of those values.
 */
namespace NetMessage {
  public enum ITEM_GROW_TYPE {
    ITEM_GROW_ENCHANT = 0,
    ITEM_GROW_COMPOSE = 1,
    ITEM_GROW_SKILLUP = 2,
    ITEM_GROW_COMBINE = 3,
    ITEM_GROW_TRANSCEND = 4,
    ITEM_GROW_TRANSCEND_REVISION = 5,
    ITEM_GROW_MAX = 6,
    eGROW_AvatarItem = ITEM_GROW_SKILLUP,
    eGROW_AvatarItemConvert = ITEM_GROW_TRANSCEND,
    eGROW_ClubConvert = ITEM_GROW_COMPOSE,
    eGROW_ItemEnchant = ITEM_GROW_ENCHANT,
    eGROW_ItemEnchantV2 = ITEM_GROW_COMBINE,
    eGROW_Tattoo = ITEM_GROW_TRANSCEND_REVISION,
  };
};
