/// <summary>
/// A held transcend revision request of the item the overflow screen holds.
/// </summary>
public class GrowTypeOverflowRevision : GrowTypeBase
{
	public override void SendPacket()
	{
		Singleton<CNetwork>.Instance.GAME_REQ_TRANSCEND_ITEM_REVISION();
	}
}
