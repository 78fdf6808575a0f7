/// <summary>
/// A held transcend request of the item the overflow screen holds.
/// </summary>
public class GrowTypeOverflowNormal : GrowTypeBase
{
	public override void SendPacket()
	{
		Singleton<CNetwork>.Instance.GAME_REQ_TRANSCEND_ITEM();
	}
}
