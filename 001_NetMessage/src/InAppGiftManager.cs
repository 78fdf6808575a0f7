using System.Collections.Generic;

/// <summary>
/// An in-app purchase bought as a gift for a friend: the friend it goes to, the shop category
/// shown and the gift screen while it is open.
/// </summary>
public class InAppGiftManager : Singleton<InAppGiftManager>
{
	public InAppData.eCategory CurCategory = InAppData.eCategory.CATEGORY_SP;
	public bool IsInAppGiftUI = false;
	public UI_GiftShop mGiftShop = null;
	public FriendData mFriendData = null;

	/// <summary>
	/// The gift button shows only while the shop has gift goods to offer.
	/// </summary>
	public bool IsActive(InAppGiftData.ButtonType type)
	{
		return HasGiftItem(InAppData.eCategory.CATEGORY_SP) || HasGiftItem(InAppData.eCategory.CATEGORY_GP);
	}

	private bool HasGiftItem(InAppData.eCategory category)
	{
		List<InAppData> list = Singleton<InAppManager>.Instance.GetInAppGiftItemList(category);
		return list != null && list.Count > 0;
	}

	/// <summary>
	/// The gift purchase is over, bought or not: the friend is forgotten, here and in the saved
	/// purchase, and the gift screen closes.
	/// </summary>
	public void EndInAppGift()
	{
		Singleton<SaveManager>.Instance.SaveInAppGift(string.Empty);
		mFriendData = null;

		if (mGiftShop != null)
		{
			mGiftShop.Destroy();
		}
	}
}
