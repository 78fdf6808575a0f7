/*
 * Shows a full-screen result popup for an enchant attempt on one equipment item, with success or
 * failure chosen by the caller. The constructor sizes the control to the screen and then runs
 * Initalize. Initalize sets up the item visual: a 3D model through ItemModelingViewManager for
 * clubs and golf bags, or a texture for exchange items. It also picks the background, and adds
 * extras for the tab EnchantManager.CurrentTap reports: a sound and option lookup for compose, a
 * title for combine. Draw reads CurrentTap again every frame, and the close button tears down the
 * model before destroying the control.
 */
using UnityEngine;

public class UI_EnchantResult : GuiControl
{
	InvenEquipmentItem mItem;

	TexInfo mBG;

	TexInfo mTexSuccess;
	TexInfo mTexFail;
	bool mIsSuccees;

	GuiOneShotAni_Enchant mOneShotAni;
	Gui2ImgBtn2 mClose;

	ComposeOptionList mComposeOption;

	string mItemName = string.Empty;

	TexInfo mTexItem;

	string mStrEnchantTry = string.Empty;

	// combine
	TexInfo mCombineTitle;
	string mStrCombineTitle = string.Empty;

	/// <summary>
	/// Init comes before Initalize because Initalize positions the model view and the success
	/// animation from mRect and SCALE.
	/// </summary>
	public UI_EnchantResult( InvenEquipmentItem item, bool IsSuccess )
	{
		OriginalInfo oinfo = TextureMgr.AdjRect( new Rect( 0f, 0f, (float)Screen.width, (float)Screen.height ) );
		Init( GuiManager.Instance.Canvas, oinfo );

		mItem = item;
		mIsSuccees = IsSuccess;

		Initalize();

        // The button raises the "OnClose" event string, which RunEvent matches to close the popup.
        mClose = new Gui2ImgBtn2(this, "ios_record_popup_reward_btn", "ios_record_popup_reward_btn_on", TextureMgr.AlignOPT.CENTER_BOT, 0f, 50f, "OnClose", Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_72"), new Color(0.9f, 0.92f, 0.7f), 1f, "font30");

        mStrEnchantTry = Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_53");
    }

	/// <summary>
	/// Item types other than club, golf bag and exchange get no model and no item texture, so
	/// mTexItem stays null for them.
	/// </summary>
	void Initalize()
	{
		switch( mItem.m_ItemType )
		{
		case NetMessage.eITEM_TYPE.E_CLUB:
			InvenClubItem clubItem = mItem as InvenClubItem;
			// The four values span center-200 to center+200 horizontally and top+100 to top+350
			// vertically; with SCALE 1, center x 640 and top 0 that is 440,100 to 840,350.
			SingletonMonoBehaviour<ItemModelingViewManager>.Instance.SetRect( mRect.center.x + -200 * SCALE, mRect.y + 100 * SCALE, mRect.center.x + 200 * SCALE, mRect.y + 350 * SCALE );
			SingletonMonoBehaviour<ItemModelingViewManager>.Instance.ShowClub( clubItem.m_ItemBase.m_iMeshIndex, new Vector3( 0.1f, 0.4f, 3f ), clubItem.m_ItemBase.m_iTextureIndex, -1 );
				
			// The looping particle is added only on success; a failed result shows the bare model.
			if( mIsSuccees )
			{
				new UI_Particle( this, "prefabs/EFF_MixLoop_R001", new Vector3( 0f, 0.6f, 0f ) );
			}
			break;

		case NetMessage.eITEM_TYPE.E_GOLF_BAG:
			InvenGolfBagItem golfbagItem = mItem as InvenGolfBagItem;
			SingletonMonoBehaviour<ItemModelingViewManager>.Instance.SetRect( mRect.center.x + -200 * SCALE, mRect.y + 100 * SCALE,mRect.center.x + 200 * SCALE, mRect.y + 350 * SCALE );
			SingletonMonoBehaviour<ItemModelingViewManager>.Instance.ShowGolfBag( golfbagItem.m_ItemBase.m_iMeshIndex, new Vector3( 0f, -.7f, 3f ), golfbagItem.m_ItemBase.m_iTextureIndex );

			if( mIsSuccees )
			{
				new UI_Particle( this, "prefabs/EFF_MixLoop_R001", new Vector3( 0f, 0.6f, 0f ) );
			}
			break;

		case NetMessage.eITEM_TYPE.E_EXCHANGE:
			string itemTextureName = gs.gsString.GetItemTextureName( mItem.m_iItemID );
			mTexItem = TaiManager.Instance.GetInfo( itemTextureName );
			break;
		}

        // The background depends only on the success flag, not on the tab, so a successful compose
        // also uses the combine result background.
        mBG = mIsSuccees ? TaiManager.Instance.GetInfo("ios_combine_result_bg") : TaiManager.Instance.GetInfo("ios_compose_result_fail_bg");

		// Loaded for every result, but Draw shows it only for a failed compose.
		mTexFail = TaiManager.Instance.GetInfo( "ios_msg_enchant_result_fail1" );

		mItemName = Singleton<LocalizedMgr>.Instance.GetLocalText( mItem.m_Item.m_strName );

		// Tabs other than compose and combine play no sound and leave mComposeOption and
		// mCombineTitle null.
		switch( Singleton<EnchantManager>.Instance.CurrentTap )
		{
			case UI_EnchantLeftTabMenu.TapType.COMPOSE:
				if( mIsSuccees )
				{
					Singleton<EffectSoundManager>.Instance.Play( "UI/Compose/Compose_success" );
					UIManager.Instance.CreateUIAni( this, "TinyAni/enchant_success", AnchorPresets.TopLeft, new Vector2( mRect.center.x, mRect.y + 80f * SCALE ) );
				}
				else
				{
					Singleton<EffectSoundManager>.Instance.Play( "UI/Compose/Compose_fail" );
				}

				// Reads the first entry of option, so the item needs at least one option; a null
				// result is tolerated because Draw checks mComposeOption.
				mComposeOption = Singleton<EnchantManager>.Instance.GetComposeOption( mItem.m_ItemType, mItem.m_EquipInven.option[0].currentIndex );
				break;

			case UI_EnchantLeftTabMenu.TapType.COMBINE:
				Singleton<EffectSoundManager>.Instance.Play( "UI/Combine/Combine_result" );

				mCombineTitle = TaiManager.Instance.GetInfo( "ios_combine_result_top_bg" );
				mStrCombineTitle = Singleton<LocalizedMgr>.Instance.GetLocalText( "SOURCECODE_2143" );
				
				break;
		}
	}

	public override void Draw(Material mat)
	{
		// Darkens the whole screen with 80% opaque black before anything else, so the popup stands
		// out over what lies behind it.
		TextureMgr.Instance.DrawSolidRect(new Rect(0f, 0f, (float)Screen.width, (float)Screen.height), new Color(0f, 0f, 0f, 0.8f));
		base.Draw( mat );

		TextureMgr.Instance.DrawInfo( mBG, mRect.center, TextureMgr.AlignOPT.CENTER_MID );

		if( mItem != null )
		{
			TextureMgr.Instance.DrawItemGrade(mRect.center.x - 45f * SCALE, mRect.center.y + 35f * SCALE, (NetMessage.eITEM_RANK)mItem.m_EquipInven.itemRank);
			TextureMgr.Instance.DrawFont("font30", mRect.center.x, mRect.center.y + 83f * SCALE, mItemName, Color.white, TextureMgr.AlignOPT.CENTER_MID, 0, 1.1f, true, -1, true, false, NetMessage.eLANGUAGE_CODE.eLNAGUAGE_CODE_KO);

			switch( mItem.m_ItemType )
			{
				case NetMessage.eITEM_TYPE.E_EXCHANGE:
					TextureMgr.Instance.DrawInfo( mTexItem, mRect.center.x, mRect.center.y + -86f * SCALE, new Vector2( 1.2f, 1.2f ), Color.white, TextureMgr.AlignOPT.CENTER_MID );
					break;
			}

			switch( Singleton<EnchantManager>.Instance.CurrentTap )
			{
				case UI_EnchantLeftTabMenu.TapType.COMPOSE:
					if( mIsSuccees == false )
					{
						TextureMgr.Instance.DrawInfo( mTexFail, mRect.center.x, mRect.center.y + -250f * SCALE, new Vector2( 1.2f, 1.2f ), Color.white, TextureMgr.AlignOPT.CENTER_MID );
					}

					if( mComposeOption != null )
					{
						// DrawFont returns the rectangle the text took, and the grade icon is
						// placed 20*SCALE left of that text's left edge, centred on its height.
						Rect r = TextureMgr.Instance.DrawFont( "font20", mRect.center.x, mRect.center.y + 131f * SCALE, Singleton<LocalizedMgr>.Instance.GetLocalText( mComposeOption.mTitleKey ), Color.white, TextureMgr.AlignOPT.CENTER_MID, 0, 1f, true, -1, true, false, NetMessage.eLANGUAGE_CODE.eLNAGUAGE_CODE_KO );
						TextureMgr.Instance.DrawInfo( EnchantManager.GetGradeTex( (EnchantManager.eComposeOptionGrade)mComposeOption.mOptionGrade ), r.x - 20f * SCALE, r.center.y, new Vector2( 1f, 1f ), Color.white, TextureMgr.AlignOPT.CENTER_MID );
					}
					break;

				case UI_EnchantLeftTabMenu.TapType.COMBINE:
					TextureMgr.Instance.DrawInfo( mCombineTitle, mRect.center.x, mRect.center.y + -270f * SCALE, new Vector2( 1f, 1f ), Color.white, TextureMgr.AlignOPT.CENTER_MID );
					TextureMgr.Instance.DrawFont( "font20", mRect.center.x, mRect.center.y + -270f * SCALE, mStrCombineTitle, new Color( 0.82f, 1f, 0.58f ), TextureMgr.AlignOPT.CENTER_MID, 0, 1.1f, true, -1, true, false, NetMessage.eLANGUAGE_CODE.eLNAGUAGE_CODE_KO );

					TextureMgr.Instance.DrawFont( "font20", mRect.center.x + -157 * SCALE, mRect.center.y + 121f * SCALE, mStrEnchantTry, new Color( 1f, 1f, 1f, 0.7f ), TextureMgr.AlignOPT.LEFT_MID, 0, 1.1f, true, -1, true, false, NetMessage.eLANGUAGE_CODE.eLNAGUAGE_CODE_KO );
					// Shows the attempts left as max minus used, for example 10 - 3 = "7",
					// right-aligned at the same height as the label.
					TextureMgr.Instance.DrawFont( "font20", mRect.center.x + 121f * SCALE, mRect.center.y + 121f * SCALE, ( mItem.m_EquipInven.enchantInfo.enchantTryCountMax - mItem.m_EquipInven.enchantInfo.enchantTryCount ).ToString(), gs.gsColor.Orange, TextureMgr.AlignOPT.RIGHT_MID, 0, 1.1f, true, -1, true, false, NetMessage.eLANGUAGE_CODE.eLNAGUAGE_CODE_KO );
					TextureMgr.Instance.DrawAbility( mRect.center.x + -100f * SCALE, mRect.center.y + 143f * SCALE, mItem.GetAbility(), Color.black );
					break;
			}
		}
	}
	/// <summary>
	/// The event string is matched whatever the sender is. The model is destroyed first so the 3D
	/// view does not outlive the popup.
	/// </summary>
	protected override void RunEvent(GuiControl sender, string args)
	{
		base.RunEvent(sender, args);

        if (args.CompareTo("OnClose") == 0)
        {
            SingletonMonoBehaviour<ItemModelingViewManager>.Instance.DestoryModeling();

            DestroyCtrl(false);
        }
	}
}
