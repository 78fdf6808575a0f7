namespace NetMessage
{
    /// <summary>
    /// Sizes of the friend lists in the friend answers.
    /// </summary>
    public enum CONST_FRIEND
    {
        FRIEND_MAX = SIZE_DEFINE.MAX_FRIEND_COUNT,
        FRIEND_RECOMMEND_COUNT = SIZE_DEFINE.MAX_FRIEND_RECOMMEND_COUNT,
    }
}
