/*
 * Unlocked is 0 and locked 1; LOCK and NOT_LOCK reuse these.
 */
namespace NetMessage {
  public enum eITEM_LOCK {
    ITEM_UNLOCK,
    ITEM_LOCK,
    LOCK = ITEM_LOCK,
    NOT_LOCK = ITEM_UNLOCK,
  };
};
