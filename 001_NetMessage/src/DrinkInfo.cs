/// <summary>
/// The heart limit of one player grade: the refill stops at mDrinkLimit.
/// </summary>
public class DrinkInfo
{
    public int mDrinkLimit;
}
