using NetMessage;

/// <summary>
/// A post to the player's wall waiting for its moment: a new grade, a hole result or a mulligan.
/// </summary>
public class BoastInfo
{
    public eBOAST_TYPE boasttype;
    public int rewardcount;
    public int holeindex;
    public int totalscore;
    public eCHAR_GRADE newgrade;

    public BoastInfo(eBOAST_TYPE boasttype, int rewardcount, int holeindex, int totalscore, eCHAR_GRADE newgrade)
    {
        this.boasttype = boasttype;
        this.rewardcount = rewardcount;
        this.holeindex = holeindex;
        this.totalscore = totalscore;
        this.newgrade = newgrade;
    }
}
