/*
 * Background panel of the play shop. Its constructor builds the five equipment slots and registers
 * them with PlayShopUIManager. It also builds the ability panel, item scroll, start button, money
 * display and player info. It registers itself as _mBGControl so that the close button can close
 * its border. The close animation tears down the root.
 */
using gs;
using UnityEngine;

public class UI_PlayShop2BG : UI_UpBorder1
{
	private TexInfo _texBg;

	public UI_PlayShop2BG(GuiControl parent) : base(parent, TextureMgr.AlignOPT.CENTER_TOP, 0f, -16f, 850f, 640f)
	{
		_texBg = TaiManager.Instance.GetInfo("ios_img_quickshop_bg");
		Singleton<PlayShopUIManager>.Instance.AddShopItemUIs(new UI_PlayShopEquipClub(this, 184f, 43f));
		Singleton<PlayShopUIManager>.Instance.AddShopItemUIs(new UI_PlayShopEquipGolfBag(this, 138f, 136f));
		Singleton<PlayShopUIManager>.Instance.AddShopItemUIs(new UI_PlayShopEquipPin(this, 583f, 90f));
		Singleton<PlayShopUIManager>.Instance.AddShopItemUIs(new UI_PlayShopEquipBall(this, 688f, 90f));
		Singleton<PlayShopUIManager>.Instance.AddShopItemUIs(new UI_PlayShopEquipCover(this, 88f, 43f));
		new UI_PlayShopAbility(this, TextureMgr.AlignOPT.LEFT_TOP, 311f, 40f);
		new UI_PlayShopShopScroll(this, TextureMgr.AlignOPT.LEFT_TOP, 41f, 239f, 764f, 299f, 176f);
		new UI_PlayShop2Start(this, TextureMgr.AlignOPT.CENTER_BOT, 0f, 20f);
		new UI_PlayShopMoneyBtn(this, TextureMgr.AlignOPT.LEFT_TOP, 600f, 540f);
		new UI_PlayShopMyInfo(this, TextureMgr.AlignOPT.LEFT_TOP, 62f, 540f);
		// Registered last, after all children exist. The close button uses this reference to call
		// CloseBoarder.
		Singleton<PlayShopUIManager>.Instance._mBGControl = this;
	}

	protected override void ActionCloseAni()
	{
		// The root may already be gone, for example when the start button destroyed it first.
		if (Singleton<PlayShopMgr>.Instance.PlayShop2Root != null)
		{
			Singleton<PlayShopMgr>.Instance.PlayShop2Root.Destroy(false);
		}
		base.ActionCloseAni();
	}

	public override void DrawBG()
	{
		float scale = TextureMgr.Instance.SCALE;
		base.DrawBG();
		// The background texture is drawn after the border, offset by 31 and 20 units and scaled
		// with the screen.
		TextureMgr.Instance.DrawInfo(_texBg, new Vector2(mRect.x + 31f * scale, mRect.y + 20f * scale), new Vector2(1f, 1f), Color.white, TextureMgr.AlignOPT.LEFT_TOP);
	}

	public override void Draw(Material mat)
	{
		base.Draw(mat);
	}

	public override void onDestroy()
	{
		Singleton<PlayShopUIManager>.Instance._mBGControl = null;
		base.onDestroy();
	}
}
