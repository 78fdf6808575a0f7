/// <summary>
/// A held compose request of the main item with the material, paid in the given money.
/// </summary>
public class GrowTypeCompose_Club : GrowTypeBase
{
	public short mInvenIndex;
	public short mMaterialIndex;
	public int mMoneyType;

	public GrowTypeCompose_Club(short invenIndex, short materialIndex, int moneyType)
	{
		mInvenIndex = invenIndex;
		mMaterialIndex = materialIndex;
		mMoneyType = moneyType;
	}

	public override void SendPacket()
	{
		Singleton<CNetwork>.Instance.GAME_REQ_CLUB_COMPOSE(mInvenIndex, mMaterialIndex, mMoneyType, (byte)Singleton<EnchantManager>.Instance.ComposeIndex);
	}
}
