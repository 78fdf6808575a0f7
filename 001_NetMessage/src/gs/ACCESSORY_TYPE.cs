namespace gs
{
	/// <summary>
	/// Kind of a skins match reward item, numbered as the item kinds (ITEM_TYPE): the equipment
	/// kinds (club, golf bag, cover/ball marker) show their ability, the others (use items,
	/// storage coupons, fashion) their count or set.
	/// </summary>
	public enum ACCESSORY_TYPE
	{
		EQUIP = ITEM_TYPE.ITEM_TYPE_CLUB,
		FASHION = ITEM_TYPE.ITEM_TYPE_FASHION,
		CONSUMABLE = ITEM_TYPE.ITEM_TYPE_USE,
		CLUB_INFO = ITEM_TYPE.ITEM_TYPE_GOLFBAG,
		COUPON = ITEM_TYPE.ITEM_TYPE_ETC,
		BALL_MARKER = ITEM_TYPE.ITEM_TYPE_CLUBCOVER,
	}
}
