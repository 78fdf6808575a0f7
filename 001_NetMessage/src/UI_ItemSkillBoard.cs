/*
 * Drives the item-skill page of the enchant screen, spending material points on the main item's
 * three skill gauges. Refresh pulls the main item, the pending point total and each slot's
 * ItemSkillInfoBase from EnchantManager, then calls SetGauge to spread the points over the slots
 * in order. Draw switches on the inherited mEffectState: ING shows the animated percentage, END
 * shows the result points, and other states show the material panel and start button. The button
 * calls EnchantManager.OnItemSkillUp. StartEffect runs the gauge animation with EndEffect as its
 * callback, and EndEffect plays the result animation, updates the item and refreshes the left
 * border.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Board where material items are spent to fill the main item's three skill gauges; it holds one
/// material a level-up (the request carries one), and each gauge can be locked, in progress or mastered.
/// </summary>
public class UI_ItemSkillBoard : UI_EnchantBaseBoard
{
	UI_ItemSkillUpMainItem m_MainItem;
	UI_ItemSkillUpMaterialItems m_MaterialItem;
	
	TexInfo m_MainNone;		

	Gui2ImgBtn2 m_ItemSkillUpBtn;

	TexInfo m_ItemSkillTotalOnBg;
	TexInfo m_ItemSkillTotalBg;	

	TexInfo m_SkillBG;

	TexInfo mGaugeBG;

	TexInfo mGaugeMaster;

	string m_strMaterialCount = string.Empty;

	int mTotalPoint;

	ItemSkillInfoBase m_MainItemSkillBase;

	public override int MAX_MATERIAL_COUNT
	{
		get	{ return 1; }
	}

	/// <summary>
	/// Each pair shares one screen position: mGague_Up shows the fill including pending material
	/// points, and mGague shows the item's stored points. Index i stands for skill slot i + 1.
	/// </summary>
	UI_ResultGaugeNew[] mGague_Up = new UI_ResultGaugeNew[3];
	UI_ResultGaugeNew[] mGague = new UI_ResultGaugeNew[3];

	float[] mCurrentRate = new float[3];
	float[] mUpRate = new float[3];

	ItemSkillInfoBase[] mItemSkillInfoBase = new ItemSkillInfoBase[3];

	string m_strSelectItem = string.Empty;
	string m_strMaster = string.Empty;
	string m_strItemSKillExplanation = string.Empty;

	/// <summary>
	/// Numerator of the "x/y" text per slot, written by SetGauge; inactive and mastered slots keep
	/// their previous value.
	/// </summary>
	int[] mGaugePoint = new int[3];
	
	TexInfo m_Lock;

	TexInfo m_HelpBG;

	/// <summary>
	/// Draw indexes this by the main item's type, so it expects that type to be one of the three
	/// keys added in the constructor.
	/// </summary>
	Dictionary<NetMessage.eITEM_TYPE, TexInfo[]> mSkillIcon = new Dictionary<NetMessage.eITEM_TYPE, TexInfo[]>();

	/// <summary>
	/// Handle from CreateUIAni in EndEffect; DestroyEnchantAni releases it and resets it to null.
	/// </summary>
	object mEnchantAniTex = null;

	UI_EnchantItemGauge mEffectGauge;
	TexInfo mGaugeIngTex;

	string mStrItemSkillIng = string.Empty;
	string mStrItemSkillUpPoint = string.Empty;
	
	/// <summary>
	/// Looping gauge sound started in StartEffect and stopped in EndEffect.
	/// </summary>
	AudioSource mEffectSound = null;

	public UI_ItemSkillBoard( GuiControl parent ) : base( parent )
	{
		m_MainItem = new UI_ItemSkillUpMainItem( this, TextureMgr.AlignOPT.CENTER_TOP, 0f, 0f );
		m_MaterialItem = new UI_ItemSkillUpMaterialItems( this, TextureMgr.AlignOPT.CENTER_TOP, 0f, 115f );

		m_MainNone = TaiManager.Instance.GetInfo( "ios_itemskill_main_01" );

		m_ItemSkillTotalOnBg = TaiManager.Instance.GetInfo( "ios_itemskill_total_on_bg" );
		m_ItemSkillTotalBg = TaiManager.Instance.GetInfo( "ios_itemskill_total_bg" );		

        m_ItemSkillUpBtn = new Gui2ImgBtn2(this, "ios_itemskill_start_nomal_btn", "ios_itemskill_start_on_btn", TextureMgr.AlignOPT.CENTER_MID, 170f, 15f, "OnItemSkillUp", Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_1709"), Color.white, 0.7f, "font30");
        m_ItemSkillUpBtn.SetButtonDisableTexInfo("ios_itemskill_start_non_btn");

		m_strMaterialCount = Singleton<LocalizedMgr>.Instance.GetLocalText( "SOURCECODE_2173" );

		m_MainItem.Hide();
		m_MaterialItem.Hide();

		m_HelpBG = TaiManager.Instance.GetInfo( "ios_img_record_list_info" );
		m_SkillBG = TaiManager.Instance.GetInfo( "ios_itemskill_img_bg" );

		mGaugeBG = TaiManager.Instance.GetInfo( "ios_itemskill_bar_bg" );
		mGaugeMaster = TaiManager.Instance.GetInfo( "ios_itemskill_bar_master" );
		m_Lock = TaiManager.Instance.GetInfo( "skillful_bar_lock_icon" );
		m_strSelectItem = Singleton<LocalizedMgr>.Instance.GetLocalText( "SOURCECODE_2171" );

		m_strMaster = Singleton<LocalizedMgr>.Instance.GetLocalText( "SOURCECODE_1711" );

		m_strItemSKillExplanation = Singleton<LocalizedMgr>.Instance.GetLocalText( "SOURCECODE_2172" );

		mSkillIcon.Add( NetMessage.eITEM_TYPE.E_CLUB, EnchantManager.GetSkillIcon( NetMessage.eITEM_TYPE.E_CLUB ) );
		mSkillIcon.Add( NetMessage.eITEM_TYPE.E_GOLF_BAG, EnchantManager.GetSkillIcon( NetMessage.eITEM_TYPE.E_GOLF_BAG ) );
		mSkillIcon.Add( NetMessage.eITEM_TYPE.E_EXCHANGE, EnchantManager.GetSkillIcon( NetMessage.eITEM_TYPE.E_EXCHANGE ) );

		// Rows are 53 units apart, putting the gauges at y 345, 398 and 451, each 496 wide.
		for( int i = 0; i < mGague.Length; ++i )
		{			
			mGague_Up[i] = new UI_ResultGaugeNew( this, TextureMgr.AlignOPT.LEFT_TOP, 54f, 345 + 53 * i, 496, null, "ios_itemskill_bar_up", null );
			mGague[i] = new UI_ResultGaugeNew( this, TextureMgr.AlignOPT.LEFT_TOP, 54f, 345 + 53 * i, 496, null, "ios_itemskill_bar", null );
		}
		
		mEffectGauge = new UI_EnchantItemGauge( this, TextureMgr.AlignOPT.LEFT_TOP, 0f, 0f, 200f, 120f );
        mGaugeIngTex = TaiManager.Instance.GetInfo("ios_enchant_count");

		mStrItemSkillIng = Singleton<LocalizedMgr>.Instance.GetLocalText( "SOURCECODE_2184" );
		mStrItemSkillUpPoint = Singleton<LocalizedMgr>.Instance.GetLocalText( "SOURCECODE_2185" );
	}

	public override void Refresh()
	{
		base.Refresh();

		// SetItemSkillPoint runs before GetTotalSkillPoint so the total shown is read after that
		// call.
		Singleton<EnchantManager>.Instance.SetItemSkillPoint();
		mTotalPoint = Singleton<EnchantManager>.Instance.GetTotalSkillPoint();
		
		if( Singleton<EnchantManager>.Instance.MainItem != null )
		{
			m_MainItem.Show();
			m_MaterialItem.Show();
			m_ItemSkillUpBtn.Show();

			for( int i = 0; i < 3; ++i )
			{
				// Slot numbers passed are 1 to 3, looked up for the main item's type and rank.
				mItemSkillInfoBase[i] = Singleton<EnchantManager>.Instance.GetItemSkillInfoBase( Singleton<EnchantManager>.Instance.MainItem.m_ItemType, (NetMessage.eITEM_RANK)Singleton<EnchantManager>.Instance.MainItem.m_EquipInven.itemRank, i + 1 );
			}

			// SetGauge reads mItemSkillInfoBase, so it must come after the loop that fills it.
			SetGauge();

			// Once a material is present, a finished result is cleared and the board returns to
			// START_PRE; with no materials the state is left as it was.
			if( Singleton<EnchantManager>.Instance.MaterialItems.Count > 0 )
			{
				mEffectState = eEFFECT_STATE.START_PRE;
				DestroyEnchantAni();
			}
		}
		else
		{
			m_MainItem.Hide();
			m_MaterialItem.Hide();
			m_ItemSkillUpBtn.Hide();

			for( int i = 0; i < 3; ++i )
			{
				mGague_Up[i].SetStart( 0f );
				mGague[i].SetStart( 0f );
			}

			// With no main item, the state is reset only when it is not already IDLE.
			if( mEffectState != eEFFECT_STATE.IDLE )
			{
				mEffectState = eEFFECT_STATE.START_PRE;
				DestroyEnchantAni();
			}
		}
	}

	/// <summary>
	/// Points pour into the slots in order, and overflow carries to the next slot. Example:
	/// skillLevel 0, stored points {30,0,0}, thresholds 100 and 200, pending 90. Slot 0 has 120, at
	/// least 100, so it fills up with 20 left over, with a base rate of 0.3. Slot 1 gets 20/200 =
	/// 0.1 and the pending total drops to 0. Slot 2 shows only its own stored points.
	/// </summary>
	void SetGauge()
	{
		int[] iArrayOrgPoint = new int[] { Singleton<EnchantManager>.Instance.MainItem.m_EquipInven.skill1Point, Singleton<EnchantManager>.Instance.MainItem.m_EquipInven.skill2Point, Singleton<EnchantManager>.Instance.MainItem.m_EquipInven.skill3Point };
		int iTotalPoint = Singleton<EnchantManager>.Instance.GetTotalSkillPoint();

		for( int i = 0; i < 3; ++i )
		{
			// Locked slots show empty and take no points, so any leftover passes to the next slot.
			if( mItemSkillInfoBase[i].mActive == false )
			{
				mGague_Up[i].SetStart( 0f );
				mGague[i].SetStart( 0f );

				continue;
			}

			// skillLevel counts mastered slots; every slot below it shows as full on both gauges
			// and consumes nothing.
			if( Singleton<EnchantManager>.Instance.MainItem.m_EquipInven.skillLevel > i )
			{
				mGague_Up[i].SetStart( 1f );
				mGague[i].SetStart( 1f );
				continue;
			}
			
			float fTotalRate = 0f;

			// 채워짐.
			if( ( iArrayOrgPoint[i] + iTotalPoint ) >= mItemSkillInfoBase[i].mPoint )
			{
				fTotalRate = 1f;

				mGaugePoint[i] = mItemSkillInfoBase[i].mPoint;

				// 소진 후 남은 포인트.
				iTotalPoint = ( iArrayOrgPoint[i] + iTotalPoint ) - mItemSkillInfoBase[i].mPoint;
			}
			else
			{
				mGaugePoint[i] = ( iArrayOrgPoint[i] + iTotalPoint );

				fTotalRate = ( (float)( iArrayOrgPoint[i] + iTotalPoint ) / (float)mItemSkillInfoBase[i].mPoint );
				iTotalPoint = 0;
			}

			mGague_Up[i].SetStart( Mathf.Clamp01( fTotalRate ) );
			// The base gauge ignores pending points, so the gap between the two bars is the gain
			// the materials would add.
			mGague[i].SetStart( Mathf.Clamp01( (float)iArrayOrgPoint[i] / (float)mItemSkillInfoBase[i].mPoint  ) );
		}
	}

	public override void Draw( Material mat )
	{
		// 텍스쳐 배경 및 기술 아이콘을 표시한다.
		for( int i = 0; i < 3; ++i )
		{
			// Row backgrounds, icons and bar backgrounds are painted before base.Draw so that what
			// base.Draw paints appears over them.
			TextureMgr.Instance.DrawInfo( m_SkillBG, mRect.x, mRect.y + ( 315 + 52 * i ) * SCALE, TextureMgr.AlignOPT.LEFT_TOP );

			if( Singleton<EnchantManager>.Instance.MainItem != null )
			{
				TextureMgr.Instance.DrawInfo( mSkillIcon[ Singleton<EnchantManager>.Instance.MainItem.m_ItemType ][ i ], mRect.x + 29 * SCALE, mRect.y + ( 337 + 52 * i ) * SCALE, TextureMgr.AlignOPT.CENTER_MID );
			}

			TextureMgr.Instance.DrawInfo( mGaugeBG, mRect.x + 52 * SCALE, mRect.y + ( 345 + 52 * i ) * SCALE, TextureMgr.AlignOPT.LEFT_TOP );
		}

		base.Draw( mat );

		if( Singleton<EnchantManager>.Instance.MainItem == null )
		{
			TextureMgr.Instance.DrawInfo( m_MainNone, mRect.x, mRect.y, TextureMgr.AlignOPT.LEFT_TOP );

			TextureMgr.Instance.DrawFont( "font20", mRect.center.x, mRect.y + 150f * SCALE, m_strSelectItem, Color.white, TextureMgr.AlignOPT.CENTER_MID, 0, 1f, true, -1, true, false, NetMessage.eLANGUAGE_CODE.eLNAGUAGE_CODE_KO );
			TextureMgr.Instance.DrawFont( "font20", mRect.center.x, mRect.y + 255f * SCALE, m_strItemSKillExplanation, new Color( 1f, 1f, 1f, 0.7f ), TextureMgr.AlignOPT.CENTER_MID, 0, 0.8f, true, -1, true, false, NetMessage.eLANGUAGE_CODE.eLNAGUAGE_CODE_KO );			
		}
		else
		{
			// Button and material visibility is set here every frame, so it follows mEffectState
			// without separate state-change handlers.
			switch( mEffectState )
			{		
			case eEFFECT_STATE.ING:
				m_ItemSkillUpBtn.Hide();
				m_MaterialItem.Hide();
				
				TextureMgr.Instance.DrawInfo( mGaugeIngTex, new Vector2( mRect.center.x, mRect.center.y + -115f * SCALE ), TextureMgr.AlignOPT.CENTER_TOP );
				TextureMgr.Instance.DrawFont( "font55", mRect.center.x, mRect.center.y + -36f * SCALE, string.Format( "{0}%", mEffectGauge.GetPercent() ), new Color( 0.38f, 0.91f, 1f, 0.7f ), TextureMgr.AlignOPT.CENTER_MID, 0, 0.81f, true, -1, true, false, NetMessage.eLANGUAGE_CODE.eLNAGUAGE_CODE_KO );
				TextureMgr.Instance.DrawFont( "font20", mRect.center.x, mRect.center.y + 50f * SCALE, mStrItemSkillIng, new Color( 0.38f, 0.91f, 1f, 0.7f ), TextureMgr.AlignOPT.CENTER_MID, 0, 1f, true, -1, true, false, NetMessage.eLANGUAGE_CODE.eLNAGUAGE_CODE_KO );
				break;
			
			case eEFFECT_STATE.END:
				m_ItemSkillUpBtn.Hide();
				m_MaterialItem.Hide();
				
				TextureMgr.Instance.DrawFont( "font20", mRect.center.x, mRect.center.y + 50f * SCALE, string.Format( mStrItemSkillUpPoint, Singleton<EnchantManager>.Instance.ResultItemSkillTotalPoint ), new Color( 0.38f, 0.91f, 1f, 0.7f ), TextureMgr.AlignOPT.CENTER_MID, 0, 1f, true, -1, true, false, NetMessage.eLANGUAGE_CODE.eLNAGUAGE_CODE_KO );
				break;

			default:
				// The start button is enabled only when at least one material is selected.
				if( Singleton<EnchantManager>.Instance.MaterialItems.Count > 0 )
				{
					TextureMgr.Instance.DrawInfo( m_ItemSkillTotalOnBg, mRect.x, mRect.y + 199f * SCALE, TextureMgr.AlignOPT.LEFT_TOP );
					m_ItemSkillUpBtn.Enable = true;
				}
				else
				{
					TextureMgr.Instance.DrawInfo( m_ItemSkillTotalBg, mRect.x, mRect.y + 199f * SCALE, TextureMgr.AlignOPT.LEFT_TOP );
					m_ItemSkillUpBtn.Enable = false;
				}

				m_ItemSkillUpBtn.Show();
				m_MaterialItem.Show();

				TextureMgr.Instance.DrawFont( "font20", mRect.x + 59f * SCALE, mRect.y + 213f * SCALE, m_strMaterialCount, gs.gsColor.Orange, TextureMgr.AlignOPT.LEFT_TOP, 0, 1f, true, -1, true, false, NetMessage.eLANGUAGE_CODE.eLNAGUAGE_CODE_KO );
				TextureMgr.Instance.DrawFont( "font55", mRect.x + 100f * SCALE, mRect.y + 263f * SCALE, mTotalPoint.ToString(), gs.gsColor.Orange, TextureMgr.AlignOPT.LEFT_MID, 0, .8f, true, -1, true, false, NetMessage.eLANGUAGE_CODE.eLNAGUAGE_CODE_KO );

				TextureMgr.Instance.DrawInfo( m_HelpBG, mRect.x + 288f * SCALE, mRect.y + 202f * SCALE, TextureMgr.AlignOPT.LEFT_TOP );
				break;
			}
			
			for( int i = 0; i < 3; ++i )
			{
				if( mItemSkillInfoBase[i].mActive == false )
				{
					TextureMgr.Instance.DrawInfo( m_Lock, mRect.x + 49f * SCALE, mRect.y + ( 311 + 53 * i ) * SCALE, TextureMgr.AlignOPT.LEFT_TOP );
					TextureMgr.Instance.DrawFont( "font20", mRect.x + 510f * SCALE, mRect.y + ( 330 + 53 * i ) * SCALE, m_strMaster, gs.gsColor.Orange, TextureMgr.AlignOPT.RIGHT_MID, 0, 1f, true, -1, true, false, NetMessage.eLANGUAGE_CODE.eLNAGUAGE_CODE_KO );
				}
				else
				{
					// The current slot and later ones show points against their threshold. Earlier
					// slots get the mastered bar overlay and master text instead.
					if( Singleton<EnchantManager>.Instance.MainItem.m_EquipInven.skillLevel == i )
					{						
						TextureMgr.Instance.DrawFont( "font20", mRect.x + 510f * SCALE, mRect.y + ( 330 + 53 * i ) * SCALE, string.Format( "{0}/{1}", mGaugePoint[i], mItemSkillInfoBase[i].mPoint ), gs.gsColor.Orange, TextureMgr.AlignOPT.RIGHT_MID, 0, 1f, true, -1, true, false, NetMessage.eLANGUAGE_CODE.eLNAGUAGE_CODE_KO );
					}
					else if( Singleton<EnchantManager>.Instance.MainItem.m_EquipInven.skillLevel < i )
					{
						TextureMgr.Instance.DrawFont( "font20", mRect.x + 510f * SCALE, mRect.y + ( 330 + 53 * i ) * SCALE, string.Format( "{0}/{1}", mGaugePoint[i], mItemSkillInfoBase[i].mPoint ), gs.gsColor.Orange, TextureMgr.AlignOPT.RIGHT_MID, 0, 1f, true, -1, true, false, NetMessage.eLANGUAGE_CODE.eLNAGUAGE_CODE_KO );
					}
					else if( Singleton<EnchantManager>.Instance.MainItem.m_EquipInven.skillLevel > i )
					{
						TextureMgr.Instance.DrawInfo( mGaugeMaster, mRect.x + 52 * SCALE, mRect.y + ( 345 + 52 * i ) * SCALE, TextureMgr.AlignOPT.LEFT_TOP );
						TextureMgr.Instance.DrawFont( "font20", mRect.x + 510f * SCALE, mRect.y + ( 330 + 53 * i ) * SCALE, m_strMaster, gs.gsColor.Orange, TextureMgr.AlignOPT.RIGHT_MID, 0, 1f, true, -1, true, false, NetMessage.eLANGUAGE_CODE.eLNAGUAGE_CODE_KO );
					}	

					TextureMgr.Instance.DrawInfo( m_HelpBG, mRect.x + 515f * SCALE, mRect.y + ( 308 + 55 * i ) * SCALE, TextureMgr.AlignOPT.LEFT_TOP );
				}
			}
		}
	}

	/// <summary>
	/// With no main item, only the base handler runs. Otherwise a START_PRE tap on the total-point
	/// area opens its detail popup, and an END tap on the result area clears the animation back to
	/// START_PRE. Either way the gauge rows are still hit-tested, and base.onTap_1 decides the
	/// return value.
	/// </summary>
	public override bool onTap_1( Vector2 position )
	{
		if( Singleton<EnchantManager>.Instance.MainItem == null )
		{
			return base.onTap_1( position );
		}

		switch( mEffectState )
		{
			case eEFFECT_STATE.START_PRE:
				Rect rect = new Rect( mRect.x, mRect.y + 182f * SCALE, 330 * SCALE, 120 * SCALE );

				if( rect.Contains( position ) )
				{
					OnTotalPoint();
				}
				break;

			case eEFFECT_STATE.END:
				Rect rect1 = new Rect( mRect.x, mRect.y + 175f * SCALE, mRect.width, 140f * SCALE );

				if( rect1.Contains( position ) )
				{
					DestroyEnchantAni();
					mEffectState = eEFFECT_STATE.START_PRE;
				}
				break;
		}
			
		for( int i = 0; i < 3; ++i )
		{						
			// Each row is 53*SCALE high starting 310*SCALE below the top, and only the first
			// matching row opens an explanation.
			Rect r = new Rect( mRect.x, ( mRect.y + ( 310 + i*53 ) * SCALE ), mRect.width, 53 * SCALE );
			
			if( r.Contains( position ) )
			{
				OnSkillGaugeExplanation( i );
				break;
			}
		}

		return base.onTap_1( position );
	}


	void OnTotalPoint()
	{
		new UI_ItemSkillDetailTotalPoint( GuiManager.Instance.Canvas, TextureMgr.AlignOPT.CENTER_MID, 0f, 0f );
	}

	/// <summary>
	/// Locked slots show no explanation; the popup sits 54 units lower per slot, starting at 30.
	/// </summary>
	void OnSkillGaugeExplanation( int i )
	{
		if( mItemSkillInfoBase[i].mActive == false )
		{
			return;
		}

		new UI_MyInfo_InfoMsg2( this, TextureMgr.AlignOPT.LEFT_MID, 0f, 30 + ( i * 54 ), Singleton<LocalizedMgr>.Instance.GetLocalText( mItemSkillInfoBase[i].mSkillText2, true ) );
	}

	protected override void RunEvent(GuiControl sender, string args)
	{
		base.RunEvent(sender, args);

		// Only the start button's event is handled here; other senders go no further than the base
		// handler.
		if( sender == m_ItemSkillUpBtn )
		{
			if( args.CompareTo( "OnItemSkillUp" ) == 0 )
			{
				Singleton<EnchantManager>.Instance.OnItemSkillUp();
			}
		}
	}

	// 애니메이션 제거
	void DestroyEnchantAni()
	{
		if( mEnchantAniTex != null )
		{
			UIManager.Instance.UIAniDestroy( mEnchantAniTex );
			mEnchantAniTex = null;
		}
	}

	public override void StartEffect()
	{
		base.StartEffect();

		// The callback is set before Start so that the gauge animation finishing leads into
		// EndEffect.
		mEffectGauge.mCallback = EndEffect;
		mEffectGauge.Start();

		mEffectSound = Singleton<EffectSoundManager>.Instance.Play( "UI/Enchant/Enhance_gage", true );
	}

	/// <summary>
	/// Stops the loop sound, replaces any earlier result animation, plays the success sound, then
	/// updates the item and refreshes the left border. base.EndEffect runs last.
	/// </summary>
	public override void EndEffect()
	{
		if( mEffectSound != null )
		{
			Singleton<EffectSoundManager>.Instance.Stop( mEffectSound );
			mEffectSound = null;
		}

		DestroyEnchantAni();

		mEnchantAniTex = UIManager.Instance.CreateUIAni( this, Singleton<EnchantManager>.Instance.GetItemSkillResultAni(), AnchorPresets.TopLeft, new Vector2( mRect.center.x, mRect.center.y + -60f * TextureMgr.Instance.SCALE ), null, null, false, 0, true);

		Singleton<EffectSoundManager>.Instance.PlayOneShot( "UI/Enchant/Enhance_success" );
		
		Singleton<EnchantManager>.Instance.UpdateItem();

        // The left border is refreshed only if it currently exists.
        if (UI_EnchantLeftBoarder.m_CurrentGui != null)
        {
            UI_EnchantLeftBoarder.m_CurrentGui.Refresh();
        }

		base.EndEffect();
	}
}
