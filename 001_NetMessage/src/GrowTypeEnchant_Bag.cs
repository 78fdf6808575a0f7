/// <summary>
/// A held enchant request of the item the enchant screen holds.
/// </summary>
public class GrowTypeEnchant_Bag : GrowTypeBase
{
	public sbyte mInvenIndex;

	public GrowTypeEnchant_Bag(sbyte invenIndex)
	{
		mInvenIndex = invenIndex;
	}

	public override void SendPacket()
	{
		Singleton<CNetwork>.Instance.GAME_REQ_ENCHANT_ITEM();
	}
}
