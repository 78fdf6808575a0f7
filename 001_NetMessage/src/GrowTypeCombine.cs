/// <summary>
/// A held combine request.
/// </summary>
public class GrowTypeCombine : GrowTypeBase
{
	public GrowTypeCombine(string name)
	{
		mName = name;
	}

	public override void SendPacket()
	{
		Singleton<EnchantManager>.Instance.SendCombine();
	}
}
