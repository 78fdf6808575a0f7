/// <summary>
/// An item growth request (enchant, compose, combine, skill up, transcend) held back while the
/// server checks the growth limit; SendPacket sends it once the check lets it through.
/// </summary>
public class GrowTypeBase
{
	public string mName = string.Empty;

	// Growths left in the limit period; -1 when the check failed (see OnGameAnsItemGrowLimitCheck).
	public int mLimitRemainCount = 0;

	public virtual void SendPacket()
	{
	}
}
