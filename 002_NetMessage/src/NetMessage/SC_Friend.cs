/*
 * Numbers a friend reward state and the friend recommendation kinds.
 */
namespace NetMessage {
  public enum eFACEBOOK_FRIEND_REWARD_STATE {
    FACEBOOK_FRIEND_REWARD_NONE = 0x00000000,
    FACEBOOK_FRIEND_REWARD_RECV = 0x00000001,
    FACEBOOK_FRIEND_REWARD_RECVED = 0x00000002,
  };
  public enum eFRIEND_RECOMMEND_TYPE {
    FRIEND_RECOMMEND_LEVEL = 0,
    FRIEND_RECOMMEND_GRADE,
    FRIEND_RECOMMEND_LANGUAGE,
    FRIEND_RECOMMEND_MAX,
    GRADE = FRIEND_RECOMMEND_GRADE,
    LANGUAGE = FRIEND_RECOMMEND_LANGUAGE,
    LEVEL = FRIEND_RECOMMEND_LEVEL,
    /// <summary>
    /// These start at 4, past FRIEND_RECOMMEND_MAX (3), so none of them equals LEVEL, GRADE or
    /// LANGUAGE.
    /// </summary>
    RECOMMEND_TYPE_GRADE = 4,
    RECOMMEND_TYPE_LANG = 5,
    RECOMMEND_TYPE_LEVEL = 6,
  }
};
