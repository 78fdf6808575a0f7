/*
 * Holds a compose success rate for one combination of item rank, money type and material enchant
 * level.
 */
using NetMessage;

public class ComposeRate
{
    public eITEM_RANK mItemRank;
    public eMONEY_TYPE mMoneyType;
    public int mMaterialEnchant;
    public float mRate;

    public ComposeRate(eITEM_RANK rank, eMONEY_TYPE type, int materialEnchant, float rate)
    {
        mItemRank = rank;
        mMoneyType = type;
        mMaterialEnchant = materialEnchant;
        mRate = rate;
    }
}
