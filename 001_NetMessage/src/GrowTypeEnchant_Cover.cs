/// <summary>
/// A held enchant request of the item the enchant screen holds.
/// </summary>
public class GrowTypeEnchant_Cover : GrowTypeBase
{
	public sbyte mInvenIndex;

	public GrowTypeEnchant_Cover(sbyte invenIndex)
	{
		mInvenIndex = invenIndex;
	}

	public override void SendPacket()
	{
		Singleton<CNetwork>.Instance.GAME_REQ_ENCHANT_ITEM();
	}
}
