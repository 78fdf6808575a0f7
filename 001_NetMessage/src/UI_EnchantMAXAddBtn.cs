/*
 * Plus button that asks the server to extend the selected item's maximum enchant tries with a KIT
 * in NORMAL mode. Update enables it on each frame only when an item is selected and
 * EnchantManager.IsEnchantTRYAdd allows it. A click first resets any effect on
 * UI_EnchantLeftBoarder's current board, then sends the request that matches the item type.
 */
using UnityEngine;

public class UI_EnchantMAXAddBtn : Gui2ImgBtn
{
		
		private int mTryCount;
		private int mTryCountMax;
		public bool mEnchant_ing;
		private int mEnchantRank;
		GuiOneShotAni _ani;
		
		public UI_EnchantMAXAddBtn(GuiControl parent, string imgName, string downImage, TextureMgr.AlignOPT alignOpt, float marginx, float marginy) :
		base(parent, imgName, downImage, alignOpt, marginx, marginy,ConstEHeader.EHTYPE._FXP_FRAME_150)
		{
			mDisableImageName = TaiManager.Instance.GetInfo("miniicon_plus_disable");
		}
		
		public override void Update(int timeElapsed)
		{
			base.Update (timeElapsed);
	
            if (Singleton<EnchantManager>.Instance.MainItem != null)
			{
				// While no item is selected, the button is disabled.
				Enable = Singleton<EnchantManager>.Instance.IsEnchantTRYAdd();
			}
			else
			{
				Enable = false;
			}
		}
		
		public override void ClickAction () 
		{
            // The static current board may be null, so InitEffect is called only when one is set.
            if (UI_EnchantLeftBoarder.m_CurrentGui != null)
            {
                UI_EnchantLeftBoarder.m_CurrentGui.InitEffect();
            }


			// ARMOR items use the club request and GOLFBAG items use the golf bag request, both
			// keyed by inventory index; any other type sends nothing.
			switch(Singleton<EnchantManager>.Instance.MainItem.m_ItemType)
			{
			case NetMessage.eITEM_TYPE.ARMOR:
                Singleton<CNetwork>.Instance.GAME_REQ_CLUB_ENCHANTMAX_EXPANSION(NetMessage.eENCHANT_EXPANSION_TYPE.KIT,
                                                                     NetMessage.eENCHANT_EXPANSION_MODE.NORMAL,
                                                                     Singleton<EnchantManager>.Instance.MainItem.m_shInvenIndex);
				break;
			case NetMessage.eITEM_TYPE.GOLFBAG:
                    Singleton<CNetwork>.Instance.GAME_REQ_GOLFBAG_ENCHANTMAX_EXPANSION(NetMessage.eENCHANT_EXPANSION_TYPE.KIT,
																		 NetMessage.eENCHANT_EXPANSION_MODE.NORMAL,
																		 Singleton<EnchantManager>.Instance.MainItem.m_shInvenIndex);
				break;
			}
		}
		
		public override void Draw(Material mat)
		{
			base.Draw (mat);
		}
}
