namespace gs
{
    /// <summary>The plus items of an in-app product (GetPlusItem is 1-based): the stars it gives, then the bonus.</summary>
    public enum eBuyItemIdx
    {
        Star = 1,
        Bonus = 2,
    }
}
