/// <summary>
/// Plays a one-shot lead-in animation for a dropped chance item, then shows the item result. The
/// constructor stores the drop and converts it to item data. AfterFunc chooses which result
/// animation to show from the item's rank and always adds a close button.
/// </summary>
public class UI_Chance2ResultItemPreBase : GuiOneShotAni
{
	private NetMessage.CHANCEITEM _dropItem;

	private ItemBase _itemInfo;

	public UI_Chance2ResultItemPreBase(GuiControl parent, string strAniName, UnityEngine.Vector2 aniPos, FuncAfterOneShotAni afterFunc, NetMessage.CHANCEITEM dropItem)
		: base(parent, strAniName, aniPos, afterFunc, false, 0, true)
	{
		_dropItem = dropItem;
		_itemInfo = Singleton<ChanceShopDataManager>.Instance.CHANCEITEMtoItemBase(_dropItem);
	}

	public void AfterFunc()
	{
		// Drops of type 6 take their rank from the converted item's grade; all other drops use the
		// rank sent with the drop.
		bool useItemGrade = _dropItem.type == 6;
		NetMessage.eITEM_RANK rank = NetMessage.eITEM_RANK.NORMAL_RANK;
		if (useItemGrade)
		{
			rank = _itemInfo.m_eItemGrade;
		}
		else
		{
			rank = (NetMessage.eITEM_RANK)_dropItem.itemRank;
		}
		// Unique rank or higher gets chance_result, and lower ranks from normal upward get
		// chance_result2. Below normal, no result animation is shown.
		if (rank >= NetMessage.eITEM_RANK.UNIQUE_RANK)
		{
			new UI_Chance2ResultItemBase(mParentControl, _dropItem, _itemInfo, "TinyAni/chance_result", new UnityEngine.Vector2(UnityEngine.Screen.width / 2, UnityEngine.Screen.height / 2));
		}
		else if (rank >= NetMessage.eITEM_RANK.NORMAL_RANK)
		{
			new UI_Chance2ResultItemBase(mParentControl, _dropItem, _itemInfo, "TinyAni/chance_result2", new UnityEngine.Vector2(UnityEngine.Screen.width / 2, UnityEngine.Screen.height / 2));
		}
		new UI_Chance2ResultClose(mParentControl, TextureMgr.AlignOPT.CENTER_MID, 150f, -235f);
	}
}
