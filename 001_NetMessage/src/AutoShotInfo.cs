/// <summary>
/// Holds a target position on x and z, a shot power and a club type, all set together by the
/// constructor.
/// </summary>
public class AutoShotInfo
{
	// 타겟
	public float x;

	public float z;

	// power
	public float power;

	public gs.CLUBTYPE clubtype;

	public AutoShotInfo(float x_, float z_, float power_, gs.CLUBTYPE clubtype_)
	{
		this.x = x_;
		this.z = z_;
		this.power = power_;
		this.clubtype = clubtype_;
	}
}
