/// <summary>
/// One row of a compose grade-check set: for a material rank and cost type, the cost and the rate
/// of each result grade (lowest first).
/// </summary>
public class MixGradeCheckSet
{
	public string mTypeName;
	public string mCostType;
	public int mCostValue;
	public float[] mGradeRate = new float[4];

	public MixGradeCheckSet(string typeName, string costType, int costValue, float rate1, float rate2, float rate3, float rate4)
	{
		mTypeName = typeName;
		mCostType = costType;
		mCostValue = costValue;
		mGradeRate[0] = rate1;
		mGradeRate[1] = rate2;
		mGradeRate[2] = rate3;
		mGradeRate[3] = rate4;
	}
}
