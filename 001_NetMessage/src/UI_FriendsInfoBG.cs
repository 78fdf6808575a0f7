/*
 * Full-screen dimmed layer that hosts the friend info popup. Only one exists at a time, because
 * constructing a new one destroys the previous Instance first. It registers itself with
 * FriendsInfoManager. On destroy it clears that link, resets the manager's friend info and clears
 * Instance.
 */
using UnityEngine;

public class UI_FriendsInfoBG : GuiControl
{
	public static UI_FriendsInfoBG Instance = null;

	public UI_FriendsInfoBG(FriendData data)
	{
		if (Instance != null)
		{
			Instance.Destroy();
		}
		OriginalInfo ori = TextureMgr.AdjRect(new Rect(0f, 0f, Screen.width, Screen.height));
		Init(GuiManager.Instance.Canvas, ori);
		Singleton<FriendsInfoManager>.Instance.mFriendsInfoBG = this;
		Instance = this;
		new UI_FriendsInfo(this, data);
		new UI_FriendsInfoClose(this, TextureMgr.AlignOPT.CENTER_MID, 420f, -270f);
	}

	public override void Draw(Material mat)
	{
		TextureMgr.Instance.DrawSolidRect(0f, 0f, Screen.width, Screen.height, new Color(0f, 0f, 0f, 0.3f));
		base.Draw(mat);
	}

	public override void onDestroy()
	{
		base.onDestroy();
		Singleton<FriendsInfoManager>.Instance.mFriendsInfoBG = null;
		Singleton<FriendsInfoManager>.Instance.ResetFriendsInfo();
		Instance = null;
	}
}
