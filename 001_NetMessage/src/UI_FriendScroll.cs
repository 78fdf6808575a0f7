using System.Collections.Generic;

/// <summary>
/// Old GUI: the list of the friend screen's right panel: the friends, the recommended players or
/// the received requests, as the friend manager's current state says.
/// </summary>
public class UI_FriendScroll : GuiScrollY_EX2
{
	public UI_FriendScroll(GuiControl parent, TextureMgr.AlignOPT alignOpt, float marginx, float marginy, float sizex, float sizey, float pageSize)
		: base(parent, alignOpt, marginx, marginy, sizex, sizey, pageSize)
	{
		MakeChild();
	}

	private void MakeChild()
	{
		DelChild();

		FriendManager manager = Singleton<FriendManager>.Instance;
		Dictionary<long, FriendData> friends;
		switch (manager.CurFriendUiState)
		{
			case FriendManager.eFriendState.RECOMMEND:
				friends = manager.GetRecommendFriends;
				break;
			case FriendManager.eFriendState.RECV:
				friends = manager.GetRecvFriends;
				break;
			default:
				friends = manager.GetMyFriends;
				break;
		}

		foreach (FriendData data in friends.Values)
		{
			AddChild(new UI_FriendPopupThreeLineScrollBG(this, data, TextureMgr.AlignOPT.LEFT_TOP, 0f, 0f));
		}
		ResetPosition();
	}

	public override void Refresh()
	{
		MakeChild();
	}
}
