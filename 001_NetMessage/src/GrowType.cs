/// <summary>
/// Growth kinds of the limit check request, numbered as NetMessage.ITEM_GROW_TYPE.
/// </summary>
public class GrowType
{
	public enum eGROW_TYPE
	{
		ENCHANT = NetMessage.ITEM_GROW_TYPE.ITEM_GROW_ENCHANT,
		COMPOSE = NetMessage.ITEM_GROW_TYPE.ITEM_GROW_COMPOSE,
		SKILLUP = NetMessage.ITEM_GROW_TYPE.ITEM_GROW_SKILLUP,
		COMBINE = NetMessage.ITEM_GROW_TYPE.ITEM_GROW_COMBINE,
		TRANSCEND_NORMAL = NetMessage.ITEM_GROW_TYPE.ITEM_GROW_TRANSCEND,
		TRANSCEND_REVISION = NetMessage.ITEM_GROW_TYPE.ITEM_GROW_TRANSCEND_REVISION,
	}
}
