/*
 * Full-screen root of the play shop. It registers itself with PlayShopMgr, dims the screen, builds
 * the background panel and close button, and clears the shared shop state when destroyed.
 */
using gs;
using UnityEngine;
using NetMessage;

public class UI_PlayShop2 : GuiControl
{
	public UI_PlayShop2()
	{
		OriginalInfo rect = TextureMgr.AdjRect(new Rect(0f, 0f, (float)Screen.width, (float)Screen.height));
		Init(GuiManager.Instance.Canvas, rect);
		// The root is registered before the children are built. The start and background controls
		// later destroy it through this reference.
		Singleton<PlayShopMgr>.Instance.PlayShop2Root = this;
		Singleton<PlayShopMgr>.Instance.SetOpenAbility();
		new UI_PlayShop2BG(this);
		new UI_PlayShop2Close(this, TextureMgr.AlignOPT.CENTER_TOP, 420f, 0f);
	}

	public override void Draw(Material mat)
	{
		// A 30% black overlay is drawn under the children, so the screen behind is dimmed.
		TextureMgr.Instance.DrawSolidRect(mRect, new Color(0f, 0f, 0f, 0.3f));
		base.Draw(mat);
	}

	public override void onDestroy()
	{
		Singleton<PlayShopUIManager>.Instance.ClearShopItemUIs();
		Singleton<PlayShopMgr>.Instance.PlayShop2Root = null;
		Singleton<PlayShopMgr>.Instance.PlayShop2SelectData = null;
		Singleton<PlayShopMgr>.Instance.bStartSingleGame = false;
		base.onDestroy();
	}
}
