/// <summary>
/// One level band of the heart refill (RewardData ChargeInfo): between StartLevel and EndLevel a
/// heart comes back every ChargeValue minutes; a ChargeCount of 0 turns the refill off.
/// </summary>
public class ChargeInfoSet
{
    public int ChargeCount;
    public int ChargeValue;
    public int StartLevel;
    public int EndLevel;

    public ChargeInfoSet(int count, int value, int startLevel, int endLevel)
    {
        ChargeCount = count;
        ChargeValue = value;
        StartLevel = startLevel;
        EndLevel = endLevel;
    }
}
