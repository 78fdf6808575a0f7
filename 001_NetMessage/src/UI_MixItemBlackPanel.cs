/*
 * Shows the item-mix panel for one club, golf bag or cover. The constructor takes the item from
 * GolfShopActionMgr, hands it to the shared MixItemMgr singleton and registers itself there as
 * mPanelControl, so the manager can drive StartMix and EndMix. Each Draw call re-reads the item
 * from MixItemMgr, then draws its stats and the chosen material's mix rate and possible option
 * grades. It adds the gauge percentage while a mix is in progress and the outcome text once
 * SetResult has been called in the result state. MixItemMgr's IsClubMix and IsGolfBagMix flags
 * pick the item type throughout, and onDestroy clears the manager's back-reference.
 */
using UnityEngine;
using System.Collections.Generic;
using NetMessage;


/// <summary>
/// A GuiControl child whose rectangle is fitted inside the parent's ControlRt. Child controls such
/// as the gauge, recovery button, material list, particles and one-shot animations are created with
/// this as their parent.
/// </summary>
public class UI_MixItemBlackPanel : GuiControl
{
	#region texture
	
	/// <summary>
	/// The main background texture, drawn centred and 28 scaled pixels above the panel's top edge
	/// so it overhangs the rectangle.
	/// </summary>
	TexInfo	mBGTex;
	TexInfo	mBGPlusTex;
	
	#endregion
	
	#region class_member_variable

	/// <summary>
	/// The item being mixed, cached from MixItemMgr.Item. DrawItemInfo overwrites it from the
	/// manager every frame, so the manager's value is the source of truth.
	/// </summary>
	InvenItemBase mInvenItemBase;
	
	/// <summary>
	/// The item's option ability values, replaced each frame by GetClubOptionAbility. Indices 0 to
	/// 3 are read, so the returned array needs at least four entries.
	/// </summary>
	int[] nClubOptionAbility = new int[4];
	/// <summary>
	/// Enchant data copied from the item each frame. Its abt array supplies the base stats and
	/// enchantRank the "+N" label.
	/// </summary>
	NetMessage.ENCHANTINFO mEnchantInfo;
	int mItemRank;
	UI_SuccessRateUpBtn mRateUpBtn;	
	
	/// <summary>
	/// The progress gauge started by StartMix. DrawProgress reads its percentage, so it has to
	/// exist before the first Draw; the constructor creates it.
	/// </summary>
	UI_EnchantItemGauge		mGauge;
	/// <summary>
	/// The success or fail animation from the last EndMix. It is kept so that DestroyOneShotAni can
	/// remove it before the next list build.
	/// </summary>
	GuiOneShotAni_Enchant 	mOneShotAni;
	
	/// <summary>
	/// Grade icons keyed by the int value of GRADE_TYPE S, A, B and C. Any lookup with another key,
	/// such as a result or option grade outside these four, throws KeyNotFoundException.
	/// </summary>
	Dictionary<int, TexInfo>	mGradeIcons = new Dictionary<int, TexInfo>();
	/// <summary>
	/// The localized item name, truncated once in the constructor to fit 320 scaled pixels. It is
	/// not refreshed after that.
	/// </summary>
	string sItemName = string.Empty;
	
	/// <summary>
	/// The current option index of the item's first option. Zero means no composed option: no title
	/// or grade is shown, the top-area tap does nothing and no recovery timer is created.
	/// </summary>
	int mComposeIndex;
	string mComposeStrKey = string.Empty;
	/// <summary>
	/// The grade of the composed option. When it is above zero it is used as a key into mGradeIcons
	/// in DrawItemInfo.
	/// </summary>
	int mOptionGrade;
	
	TexInfo mOptionListBG;
	TexInfo mPerBG;
	TexInfo mInfoBtnTex;
	
	/// <summary>
	/// Set by SetResult. The result title and detail are drawn only while this is true and
	/// MixItemMgr is in the result state.
	/// </summary>
	bool mDrawOption;
	string mResultTitleKey;
	string mResultDetailKey;
	int mResultOptionGrade;
	
	/// <summary>
	/// The looping gauge sound returned by EffectSoundManager.Play in StartMix. EndMix stops it if
	/// it is non-null.
	/// </summary>
	AudioSource	mGaugeSound;
	
	/// <summary>
	/// The info button reference. EndMix destroys and clears it on a successful mix.
	/// </summary>
	UI_MyInfo_InfoBtn mInfoBtn;
	
	#endregion


	#region constructor

	/// <summary>
	/// Margins and sizes are passed to TextureMgr.AdjRect together with the alignment option to
	/// compute the panel rectangle within the parent.
	/// </summary>
	public UI_MixItemBlackPanel(GuiControl parent,
	                            TextureMgr.AlignOPT alignOpt,
                                float marginx,
                                float marginy,
                                float sizex,
	                            float sizey)
	{
		// AdjRect resolves the alignment and margins against the parent's rectangle. Init then
		// attaches the control using the result.
		OriginalInfo ret = TextureMgr.AdjRect(parent.ControlRt, alignOpt, marginx, marginy, sizex, sizey);

		// Init must run before any child control is created below, because the children take this
		// panel as parent and read its rectangle.
		Init(parent, ret);
		
		#region texture
		mBGTex = TaiManager.Instance.GetInfo("ios_img_enchant_bg2");
		mBGPlusTex = TaiManager.Instance.GetInfo("ios_img_enchant_plus_bg");
		mInfoBtnTex = TaiManager.Instance.GetInfo("ios_img_record_list_info");
		
		mGradeIcons.Add((int)GRADE_TYPE.S, TaiManager.Instance.GetInfo("ios_img_enchant_s"));
		mGradeIcons.Add((int)GRADE_TYPE.A, TaiManager.Instance.GetInfo("ios_img_enchant_a"));
		mGradeIcons.Add((int)GRADE_TYPE.B, TaiManager.Instance.GetInfo("ios_img_enchant_b"));
		mGradeIcons.Add((int)GRADE_TYPE.C, TaiManager.Instance.GetInfo("ios_img_enchant_c"));
		
		mOptionListBG = TaiManager.Instance.GetInfo("ios_img_enchant_option_bg");
		mPerBG = TaiManager.Instance.GetInfo("ios_img_enchant_perbg");
		#endregion		
		
		// The shop's selected item becomes the mix manager's item. Every later lookup in this
		// panel goes through MixItemMgr.Item rather than the shop.
		Singleton<MixItemMgr>.Instance.Item = GolfShopActionMgr.Instance.Item;
		mInvenItemBase = Singleton<MixItemMgr>.Instance.Item;

		// Builds the material list only if the manager has none yet, so a second panel reuses the
		// manager's existing list.
		MakeList();
		
		// Registers this panel with the manager. onDestroy sets it back to null, so manager code
		// must check for null after the panel closes.
		Singleton<MixItemMgr>.Instance.mPanelControl = this;

		// The three branches differ only in the cast type. Each cast relies on the manager's mix
		// flags matching the actual item class; a mismatch makes the cast yield null and the next
		// line throws.
		if (Singleton<MixItemMgr>.Instance.IsClubMix)
		{
			// Only option[0] is read, so the item must carry at least one option entry.
			InvenClubItem item = mInvenItemBase as InvenClubItem;
			mComposeIndex = item.m_Inven.option[0].currentIndex;
			sItemName = Singleton<LocalizedMgr>.Instance.GetLocalText(item.m_ItemBase.m_strName);
			
			// A recovery button is shown only when an option is composed and its limitedTime is
			// still in the future. For example, a limit ten minutes ahead gives a positive
			// TotalSeconds and the button counts down to recoveryTime.
			if (mComposeIndex > 0)
			{
				// TimeManager.SetTime converts the server's limitedTime into a DateTime comparable
				// with GetCurrentTime.
				System.DateTime recoveryTime = Singleton<TimeManager>.Instance.SetTime(item.m_Inven.option[0].limitedTime);
				System.TimeSpan dif = recoveryTime - Singleton<TimeManager>.Instance.GetCurrentTime();
				// A zero or negative difference means the limit has already passed, so no button
				// is created.
				if (dif.TotalSeconds > 0)
				{
					new UI_RecoveryBtn(this, TextureMgr.AlignOPT.RIGHT_TOP,
													60.0f,
													88.0f,
													recoveryTime);
				}
			}
		}
		else if (Singleton<MixItemMgr>.Instance.IsGolfBagMix)
		{
			InvenGolfBagItem item = mInvenItemBase as InvenGolfBagItem;
			mComposeIndex = item.m_Inven.option[0].currentIndex;
			sItemName = Singleton<LocalizedMgr>.Instance.GetLocalText(item.m_ItemBase.m_strName);
			
			if (mComposeIndex > 0)
			{
				System.DateTime recoveryTime = Singleton<TimeManager>.Instance.SetTime(item.m_Inven.option[0].limitedTime);
				System.TimeSpan dif = recoveryTime - Singleton<TimeManager>.Instance.GetCurrentTime();
				if (dif.TotalSeconds > 0)
				{
					new UI_RecoveryBtn(this, TextureMgr.AlignOPT.RIGHT_TOP,
													60.0f,
													88.0f,
													recoveryTime);
				}
			}
		}
		else
		{
			// Any mode that is neither club nor golf bag is treated as a cover.
			InvenCoverItem item = mInvenItemBase as InvenCoverItem;			
			mComposeIndex = item.m_Inven.option[0].currentIndex;
			sItemName = Singleton<LocalizedMgr>.Instance.GetLocalText(item.m_ItemBase.m_strName);
			if (mComposeIndex > 0)
			{
				System.DateTime recoveryTime = Singleton<TimeManager>.Instance.SetTime(item.m_Inven.option[0].limitedTime);
				System.TimeSpan dif = recoveryTime - Singleton<TimeManager>.Instance.GetCurrentTime();
				if (dif.TotalSeconds > 0)
				{
					new UI_RecoveryBtn(this, TextureMgr.AlignOPT.RIGHT_TOP,
													60.0f,
													88.0f,
													recoveryTime);
				}
			}
		}
		
		// Truncates the name for font20 at the panel's 1.5 scale so it fits within 320 scaled
		// pixels. The result is reused by every DrawItemInfo call.
		sItemName = CUtil.Instance.StringReduece("font20", sItemName, 320.0f * TextureMgr.Instance.SCALE, TextureMgr.AlignOPT.LEFT_TOP, 0, 1.5f);
		
		// The gauge sits in the panel's top-left area, 670 by 130 before scaling. It is put on
		// layer 2.
		mGauge = new UI_EnchantItemGauge(this, TextureMgr.AlignOPT.LEFT_TOP, 10.0f, 9.0f, 670.0f, 130.0f);
		mGauge.SetLayer(2);
	}
	#endregion
	
	#region Public.Methods
	
	/// <summary>
	/// Stores what the result state displays. bSuccess gates the display, and optionGrade must be
	/// one of the four grade keys, because Draw indexes mGradeIcons with it.
	/// </summary>
	public void SetResult(bool bSuccess, string titleKey, string detailKey, int optionGrade)
	{
		mDrawOption = bSuccess;
		mResultTitleKey = titleKey;
		mResultDetailKey = detailKey;
		mResultOptionGrade = optionGrade;
	}
		
	#endregion
	
	#region Draw_Func
	/// <summary>
	/// Draw order matters: the background goes first, then item info, the mode-specific material
	/// block, progress and result. base.Draw runs after the panel's own drawing, so whatever it
	/// draws lands on top.
	/// </summary>
	public override void Draw(Material mat)
	{
		// The background is centred horizontally on the panel and anchored at its top, shifted up
		// by 28 scaled pixels.
		TextureMgr.Instance.DrawInfo(mBGTex, mRect.x + mRect.width * 0.5f , mRect.y - 28.0f * TextureMgr.Instance.SCALE, TextureMgr.AlignOPT.CENTER_TOP);
		
		// Also refreshes the cached item fields from MixItemMgr before any of them are drawn.
		DrawItemInfo();
		if(Singleton<MixItemMgr>.Instance.IsClubMix)
		{
			DrawMaterialInfo_Club();
		}
		else if(Singleton<MixItemMgr>.Instance.IsGolfBagMix)
		{
			DrawMaterialInfo_Bag();	
		}
		else
			DrawMaterialInfo_Cover();
		
		// The progress text and percentage appear only while the manager reports the progress
		// state. The material block hides itself outside the base state, so the two do not
		// overlap.
		if ( Singleton<MixItemMgr>.Instance.IsProgressState() )
		{
			DrawProgress();
		}

		// The result text needs both the result state and a SetResult call with bSuccess true. A
		// failed result draws nothing here; only the fail animation shows.
		if ( Singleton<MixItemMgr>.Instance.IsResultState() && mDrawOption )
		{
			Rect textRt = TextureMgr.Instance.DrawFont( "font30", mRect.center.x, mRect.y + 257.0f * GuiControl.SCALE, Singleton<LocalizedMgr>.Instance.GetLocalText(mResultTitleKey), Color.white, TextureMgr.AlignOPT.CENTER_MID, 0, 1, true, -1, true, false,NetMessage.eLANGUAGE_CODE.LANGUAGE_CODE_KOR );
			// The grade icon is placed relative to the rectangle returned for the title text, 40
			// scaled pixels to its left and 5 above. Longer titles therefore push the icon further
			// left.
			TextureMgr.Instance.DrawInfo( mGradeIcons[mResultOptionGrade], textRt.x - 40.0f * GuiControl.SCALE, textRt.y - 5.0f * GuiControl.SCALE, TextureMgr.AlignOPT.LEFT_TOP);
			TextureMgr.Instance.DrawFont( "font20", mRect.center.x, mRect.y + 300.0f * GuiControl.SCALE, Singleton<LocalizedMgr>.Instance.GetLocalText(mResultDetailKey), Color.white, TextureMgr.AlignOPT.CENTER_MID, 0, 1, true ,-1, true, false,NetMessage.eLANGUAGE_CODE.LANGUAGE_CODE_KOR );
		}
		
		// Draws whatever the base control handles after the panel's own graphics.
		base.Draw(mat);
	}	
	#endregion
	
	#region Private.Methods
	
	/// <summary>
	/// Draws a fixed message and the gauge's percentage below it in font55.
	/// </summary>
	protected void DrawProgress()
	{		
		string strMsg = Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_1177");
		TextureMgr.Instance.DrawFont("font20", mRect.x + mRect.width * 0.5f, mRect.y + 202.0f * TextureMgr.Instance.SCALE,
									strMsg, Color.white, TextureMgr.AlignOPT.CENTER_TOP, 0, 1.0f, true, -1, true, false,NetMessage.eLANGUAGE_CODE.LANGUAGE_CODE_KOR );
		
		// The cast truncates toward zero, so a gauge at 57.9 shows "57%" and only a full 100
		// reaches "100%".
		int percent = (int)mGauge.GetPercent();
		string strPercent = percent.ToString() + "%";
		TextureMgr.Instance.DrawFont("font55", mRect.x + mRect.width * 0.5f, mRect.y + 222.0f * TextureMgr.Instance.SCALE,
										strPercent, new Color(0, 1.0f, 0.96f, 1.0f), TextureMgr.AlignOPT.CENTER_TOP, 0, 1.0f, true, -1, true, false,NetMessage.eLANGUAGE_CODE.LANGUAGE_CODE_KOR  );
	}
	
	/// <summary>
	/// Clears any leftover mix animation and creates the material list once, when the manager has
	/// none.
	/// </summary>
	public void MakeList() 
	{
		// Removing the previous success or fail animation first keeps it from staying on screen
		// over a rebuilt list.
		DestroyOneShotAni();
		
		// The list is created only when mMaterialList is null. A non-null list is left untouched,
		// so calling this again does not add a second one.
		if (Singleton<MixItemMgr>.Instance.mMaterialList == null)
		{
			TexInfo emptyTex = TaiManager.Instance.GetTexInfo("ios_img_enchant_itembg_normal");
			// Falls back to a width of 100 when the slot texture is not found. That width is
			// passed to UI_MixMaterialList as its slot width.
			float width = (emptyTex != null)? emptyTex.Width : 100;
			new UI_MixMaterialList(this, TextureMgr.AlignOPT.CENTER_BOT, 0.0f, 0.0f, 500.0f, 72.0f, width);
		}
	}
	
	/// <summary>
	/// Draws the club material area in the base state. With no material chosen it shows a prompt;
	/// otherwise it shows the material, the mix rate and which option grades can come out.
	/// </summary>
	void DrawMaterialInfo_Club()
	{
		// Hidden during progress and result, so the gauge text and the outcome use the same space.
		if (!Singleton<MixItemMgr>.Instance.IsBaseState())
			return;
		
		// A SelectedMaterialInvenIndex of -1 means no material is selected. EndMix sets it back to
		// -1 after every mix.
		if (Singleton<MixItemMgr>.Instance.SelectedMaterialInvenIndex == -1)
		{
			// With more than one club in the inventory, three lines are shown, the last in red.
			// Otherwise a two-line message is drawn slightly lower, at 160 and 200 instead of 153
			// and 190.
			if (Singleton<InvenManager>.Instance.GetClubItemCount() > 1)
			{
				TextureMgr.Instance.DrawFont("font30", mRect.x + mRect.width * 0.5f, mRect.y + 153.0f * GuiControl.SCALE,
										Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_1186"),
											Color.white, 
											TextureMgr.AlignOPT.CENTER_TOP,
											0, 1.0f, true, -1, true, false,NetMessage.eLANGUAGE_CODE.LANGUAGE_CODE_KOR  );
				TextureMgr.Instance.DrawFont("font20", mRect.x + mRect.width * 0.5f, mRect.y + 190.0f * GuiControl.SCALE,
										Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_1188"),
											new Color32( 150, 150, 150, 255 ), TextureMgr.AlignOPT.CENTER_TOP, 0, 1.0f, true, -1, true, false,NetMessage.eLANGUAGE_CODE.LANGUAGE_CODE_KOR  );	
				TextureMgr.Instance.DrawFont("font20", mRect.x + mRect.width * 0.5f, mRect.y + 230.0f * GuiControl.SCALE,
										Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_1189"),
											Color.red, TextureMgr.AlignOPT.CENTER_TOP, 0, 1.0f, true, -1, true, false,NetMessage.eLANGUAGE_CODE.LANGUAGE_CODE_KOR  );
			}
			else
			{
				TextureMgr.Instance.DrawFont("font30", mRect.x + mRect.width * 0.5f, mRect.y + 160.0f * GuiControl.SCALE,
										Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_1190"),
											Color.white, 
											TextureMgr.AlignOPT.CENTER_TOP,
											0, 1.0f, true, -1, true, false,NetMessage.eLANGUAGE_CODE.LANGUAGE_CODE_KOR  );
				TextureMgr.Instance.DrawFont("font20", mRect.x + mRect.width * 0.5f, mRect.y + 200.0f * GuiControl.SCALE,
										Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_1191"),
											new Color32( 150, 150, 150, 255 ), TextureMgr.AlignOPT.CENTER_TOP, 0, 1.0f, true, -1, true, false ,NetMessage.eLANGUAGE_CODE.LANGUAGE_CODE_KOR );
			}
			// Stops here so that none of the material block below is drawn without a selection.
			return;
		}
		else
		{
			// The "+" background frames the rate and option panels, drawn centred at 144 scaled
			// pixels from the top.
			TextureMgr.Instance.DrawInfo(mBGPlusTex, mRect.x + mRect.width * 0.5f, mRect.y + 144.0f * TextureMgr.Instance.SCALE, TextureMgr.AlignOPT.CENTER_TOP );
		
			// The club is fetched by its inventory index each frame, so a removed or changed
			// material shows up on the next draw.
			InvenClubItem targetItem = Singleton<InvenManager>.Instance.GetClubItem(Singleton<MixItemMgr>.Instance.SelectedMaterialInvenIndex);
			
			TextureMgr.Instance.DrawInfo(mPerBG, mRect.x + 202.0f * GuiControl.SCALE, mRect.y + 161.0f * GuiControl.SCALE, TextureMgr.AlignOPT.LEFT_TOP );
			TextureMgr.Instance.DrawFont("font20", mRect.x + 350.0f * GuiControl.SCALE, mRect.y + 166.0f * GuiControl.SCALE, Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_1174"), //강화 확률
						Color.white, TextureMgr.AlignOPT.CENTER_TOP, 0, 1.0f, true, -1, true, false,NetMessage.eLANGUAGE_CODE.LANGUAGE_CODE_KOR );
					
			string iconKey = gs.gsString.GetItemTextureName( targetItem.m_iItemID);
			TexInfo info = TaiManager.Instance.GetInfo(iconKey);					
			// The material icon is drawn at 90 percent scale and centred, and its grade badge at
			// 85 percent.
			TextureMgr.Instance.DrawInfo(info, new Vector2(mRect.x + 119.0f * GuiControl.SCALE, mRect.y + 192.0f * GuiControl.SCALE), new Vector2(0.9f, 0.9f), Color.white, TextureMgr.AlignOPT.CENTER_MID );
			TextureMgr.Instance.DrawItemGrade(mRect.x + mRect.width - 609.0f * GuiControl.SCALE, mRect.y + 227.0f * GuiControl.SCALE, (NetMessage.eITEM_RANK)targetItem.m_Inven.itemRank, new Vector2(0.85f, 0.85f));
					
			int enchantRank = targetItem.m_Inven.enchantInfo.enchantRank;
			int enchantRankMax = targetItem.m_Inven.enchantInfo.enchantRankMax;
			int enchantRemain = targetItem.m_Inven.enchantInfo.enchantTryCountMax - targetItem.m_Inven.enchantInfo.enchantTryCount;
			
			// bGP is false when the clicked mix button is MIX_MODE.GP and true for any other
			// button. That value is what GetMixRate receives.
			bool bGP = (Singleton<MixItemMgr>.Instance.mClickedBtnID == (int)MIX_MODE.GP)? false : true;
			
			// mClickedBtnID is -1 until a mix button is clicked, and StartMix resets it to -1.
			// Until then the rate shows "-" instead of a percentage.
			if (Singleton<MixItemMgr>.Instance.mClickedBtnID == -1)
			{
				TextureMgr.Instance.DrawFont("font55", mRect.x + 350.0f * GuiControl.SCALE, mRect.y + 219.0f * GuiControl.SCALE,
												"-", gs.gsColor.SkyBlue, TextureMgr.AlignOPT.CENTER_MID, 0, 1.0f, true, -1, true, false ,NetMessage.eLANGUAGE_CODE.LANGUAGE_CODE_KOR );
			}
			else
			{
				TextureMgr.Instance.DrawFont("font55", mRect.x + 350.0f * GuiControl.SCALE, mRect.y + 219.0f * GuiControl.SCALE,
												string.Concat(Singleton<MixItemMgr>.Instance.GetMixRate(bGP), "%"), gs.gsColor.SkyBlue, TextureMgr.AlignOPT.CENTER_MID, 0, 1.0f, true, -1, true, false ,NetMessage.eLANGUAGE_CODE.LANGUAGE_CODE_KOR );
			}
	
			// The "+N" enchant label is drawn only for ranks above zero. In the club layout it
			// sits at 171; the bag and cover layouts use 163.
			if (enchantRank > 0)
			{
				string rank = "+" + enchantRank.ToString();
				TextureMgr.Instance.DrawFont("font28ItemGrade", mRect.x + 142.0f * GuiControl.SCALE, mRect.y + 171.0f * GuiControl.SCALE, rank, Color.white, TextureMgr.AlignOPT.LEFT_TOP, 0, 1.0f, true,-1, true, false,NetMessage.eLANGUAGE_CODE.LANGUAGE_CODE_KOR );
			}
		
			TextureMgr.Instance.DrawInfo( mOptionListBG, mRect.x + 492.0f * GuiControl.SCALE, mRect.y + 161.0f * GuiControl.SCALE, TextureMgr.AlignOPT.LEFT_TOP );
		
			TextureMgr.Instance.DrawFont("font20", mRect.x + 575.0f * GuiControl.SCALE, mRect.y + 177.0f * GuiControl.SCALE, Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_1185"), //나올 옵션
						Color.white, TextureMgr.AlignOPT.CENTER_MID, 0, 1.0f, true, -1, true, false,NetMessage.eLANGUAGE_CODE.LANGUAGE_CODE_KOR );
		
			// index counts slots, not drawn icons. It rises even for grades with zero rate, so
			// every grade keeps a fixed column.
			int index = 0; // start position
			
			if (Singleton<MixItemMgr>.Instance.mClickedBtnID == -1)
			{
				TextureMgr.Instance.DrawFont("font55", mRect.x + 576.0f * GuiControl.SCALE, mRect.y + 219.0f * GuiControl.SCALE,
												"-", gs.gsColor.SkyBlue, TextureMgr.AlignOPT.CENTER_MID, 0, 1.0f, true, -1, true, false ,NetMessage.eLANGUAGE_CODE.LANGUAGE_CODE_KOR );
			}
			else
			{
				// The GP button reads the GP check set; any other clicked button reads the star
				// check set.
				MixGradeCheckSet targetSet = ( Singleton<MixItemMgr>.Instance.mClickedBtnID == (int)MIX_MODE.GP )? Singleton<MixItemMgr>.Instance.mGPCheckSet : Singleton<MixItemMgr>.Instance.mStarCheckSet;
			
				// Icon x positions are 502 + 37 × index scaled: S at 502, A at 539, B at 576 and C
				// at 613. If only A and C have a rate above zero, there are gaps at 502 and 576.
				if (targetSet.mGradeRate[(int)MIX_GRADE.S] > 0.0f)
				{
					TextureMgr.Instance.DrawInfo(mGradeIcons[(int)GRADE_TYPE.S], mRect.x + (502 + 37 * index) * GuiControl.SCALE, mRect.y + 193.0f * GuiControl.SCALE, TextureMgr.AlignOPT.LEFT_TOP );					
				}
				index++;
				
				if (targetSet.mGradeRate[(int)MIX_GRADE.A] > 0.0f)
				{
					TextureMgr.Instance.DrawInfo(mGradeIcons[(int)GRADE_TYPE.A], mRect.x + (502 + 37 * index) * GuiControl.SCALE, mRect.y + 193.0f * GuiControl.SCALE, TextureMgr.AlignOPT.LEFT_TOP );
				}
				index++;
				
				if (targetSet.mGradeRate[(int)MIX_GRADE.B] > 0.0f)
				{
					TextureMgr.Instance.DrawInfo(mGradeIcons[(int)GRADE_TYPE.B], mRect.x + (502 + 37 * index) * GuiControl.SCALE, mRect.y + 193.0f * GuiControl.SCALE, TextureMgr.AlignOPT.LEFT_TOP );
				}
				index++;
				
				if (targetSet.mGradeRate[(int)MIX_GRADE.C] > 0.0f)
				{
					TextureMgr.Instance.DrawInfo(mGradeIcons[(int)GRADE_TYPE.C], mRect.x + (502 + 37 * index) * GuiControl.SCALE, mRect.y + 193.0f * GuiControl.SCALE, TextureMgr.AlignOPT.LEFT_TOP );
				}
		
			}
			
			// Two info icons are drawn at the top-right corners of the rate and option panels.
			// onTap_1 hit-tests the panels themselves, not these icons.
			TextureMgr.Instance.DrawInfo(mInfoBtnTex, mRect.x + 454.0f * GuiControl.SCALE, mRect.y + 148.0f * GuiControl.SCALE, TextureMgr.AlignOPT.LEFT_TOP);
		
			TextureMgr.Instance.DrawInfo(mInfoBtnTex, mRect.x + 645.0f * GuiControl.SCALE, mRect.y + 148.0f * GuiControl.SCALE, TextureMgr.AlignOPT.LEFT_TOP);
			return;
		}
	}
	
	/// <summary>
	/// Draws the same layout as the club version, but for golf bags, using the bag count, the bag
	/// lookup and different message keys.
	/// </summary>
	void DrawMaterialInfo_Bag()
	{
		if (!Singleton<MixItemMgr>.Instance.IsBaseState())
			return;
		
		// -1 again means no material is selected, so only the prompt is drawn.
		if (Singleton<MixItemMgr>.Instance.SelectedMaterialInvenIndex == -1)
		{
			if (Singleton<InvenManager>.Instance.GetGolfBagItemCount() > 1)
			{
				TextureMgr.Instance.DrawFont("font30", mRect.x + mRect.width * 0.5f, mRect.y + 153.0f * GuiControl.SCALE,
										Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_1187"),
											Color.white, 
											TextureMgr.AlignOPT.CENTER_TOP,
											0, 1.0f, true, -1, true, false,NetMessage.eLANGUAGE_CODE.LANGUAGE_CODE_KOR  );
				TextureMgr.Instance.DrawFont("font20", mRect.x + mRect.width * 0.5f, mRect.y + 190.0f * GuiControl.SCALE,
										Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_1188"),
											new Color32( 150, 150, 150, 255 ), TextureMgr.AlignOPT.CENTER_TOP, 0, 1.0f, true, -1, true, false,NetMessage.eLANGUAGE_CODE.LANGUAGE_CODE_KOR  );	
				TextureMgr.Instance.DrawFont("font20", mRect.x + mRect.width * 0.5f, mRect.y + 230.0f * GuiControl.SCALE,
										Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_1189"),
											Color.red, TextureMgr.AlignOPT.CENTER_TOP, 0, 1.0f, true, -1, true, false ,NetMessage.eLANGUAGE_CODE.LANGUAGE_CODE_KOR );
			}
			else
			{
				TextureMgr.Instance.DrawFont("font30", mRect.x + mRect.width * 0.5f, mRect.y + 160.0f * GuiControl.SCALE,
										Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_1193"),
											Color.white, 
											TextureMgr.AlignOPT.CENTER_TOP,
											0, 1.0f, true, -1, true, false,NetMessage.eLANGUAGE_CODE.LANGUAGE_CODE_KOR  );
				TextureMgr.Instance.DrawFont("font20", mRect.x + mRect.width * 0.5f, mRect.y + 200.0f * GuiControl.SCALE,
										Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_1192"),
											new Color32( 150, 150, 150, 255 ), TextureMgr.AlignOPT.CENTER_TOP, 0, 1.0f, true, -1, true, false ,NetMessage.eLANGUAGE_CODE.LANGUAGE_CODE_KOR );
			}
			return;
		}
		else
		{
			TextureMgr.Instance.DrawInfo(mBGPlusTex, mRect.x + mRect.width * 0.5f, mRect.y + 144.0f * TextureMgr.Instance.SCALE, TextureMgr.AlignOPT.CENTER_TOP );

			// The golf bag material is looked up from the same selected index the club path uses,
			// but through GetGolfBagItem.
			InvenGolfBagItem targetItem = Singleton<InvenManager>.Instance.GetGolfBagItem(Singleton<MixItemMgr>.Instance.SelectedMaterialInvenIndex);

			TextureMgr.Instance.DrawInfo(mPerBG, mRect.x + 202.0f * GuiControl.SCALE, mRect.y + 161.0f * GuiControl.SCALE, TextureMgr.AlignOPT.LEFT_TOP );
			TextureMgr.Instance.DrawFont("font20", mRect.x + 350.0f * GuiControl.SCALE, mRect.y + 166.0f * GuiControl.SCALE, Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_1174"), //강화 확률
					      Color.white, TextureMgr.AlignOPT.CENTER_TOP, 0, 1.0f, true, -1, true, false ,NetMessage.eLANGUAGE_CODE.LANGUAGE_CODE_KOR );

			string iconKey = gs.gsString.GetItemTextureName( targetItem.m_iItemID);
			TexInfo info = TaiManager.Instance.GetInfo(iconKey);					
			TextureMgr.Instance.DrawInfo(info, new Vector2(mRect.x + 119.0f * GuiControl.SCALE, mRect.y + 192.0f * GuiControl.SCALE), new Vector2(0.9f, 0.9f), Color.white, TextureMgr.AlignOPT.CENTER_MID );
			TextureMgr.Instance.DrawItemGrade(mRect.x + mRect.width - 609.0f * GuiControl.SCALE, mRect.y + 227.0f * GuiControl.SCALE, (NetMessage.eITEM_RANK)targetItem.m_Inven.itemRank, new Vector2(0.85f, 0.85f));

			int enchantRank = targetItem.m_Inven.enchantInfo.enchantRank;
			int enchantRankMax = targetItem.m_Inven.enchantInfo.enchantRankMax;
			int enchantRemain = targetItem.m_Inven.enchantInfo.enchantTryCountMax - targetItem.m_Inven.enchantInfo.enchantTryCount;

			// This uses the same mapping as the club path: the GP button gives false, any other
			// button gives true.
			bool bGP = (Singleton<MixItemMgr>.Instance.mClickedBtnID == (int)MIX_MODE.GP)? false : true;
			
			if (Singleton<MixItemMgr>.Instance.mClickedBtnID == -1)
			{
				TextureMgr.Instance.DrawFont("font55", mRect.x + 350.0f * GuiControl.SCALE, mRect.y + 219.0f * GuiControl.SCALE,
												"-", gs.gsColor.SkyBlue, TextureMgr.AlignOPT.CENTER_MID, 0, 1.0f, true, -1, true, false ,NetMessage.eLANGUAGE_CODE.LANGUAGE_CODE_KOR );
			}
			else
			{
				TextureMgr.Instance.DrawFont("font55", mRect.x + 350.0f * GuiControl.SCALE, mRect.y + 219.0f * GuiControl.SCALE,
												string.Concat(Singleton<MixItemMgr>.Instance.GetMixRate(bGP), "%"), gs.gsColor.SkyBlue, TextureMgr.AlignOPT.CENTER_MID, 0, 1.0f, true, -1, true, false ,NetMessage.eLANGUAGE_CODE.LANGUAGE_CODE_KOR );
			}
				
			if (enchantRank > 0)
			{
				string rank = "+" + enchantRank.ToString();
				// The bag's "+N" label is at y 163, eight scaled pixels higher than in the club
				// layout.
				TextureMgr.Instance.DrawFont("font28ItemGrade", mRect.x + 142.0f * GuiControl.SCALE, mRect.y + 163.0f * GuiControl.SCALE, rank, Color.white, TextureMgr.AlignOPT.LEFT_TOP, 0, 1.0f,true, -1, true, false ,NetMessage.eLANGUAGE_CODE.LANGUAGE_CODE_KOR);
			}

			TextureMgr.Instance.DrawInfo( mOptionListBG, mRect.x + 492.0f * GuiControl.SCALE, mRect.y + 161.0f * GuiControl.SCALE, TextureMgr.AlignOPT.LEFT_TOP );

			TextureMgr.Instance.DrawFont("font20", mRect.x + 575.0f * GuiControl.SCALE, mRect.y + 177.0f * GuiControl.SCALE, Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_1185"), //나올 옵션
					      Color.white, TextureMgr.AlignOPT.CENTER_MID, 0, 1.0f, true, -1, true, false ,NetMessage.eLANGUAGE_CODE.LANGUAGE_CODE_KOR );

			int index = 0; // start position
			
			if (Singleton<MixItemMgr>.Instance.mClickedBtnID == -1)
			{
				TextureMgr.Instance.DrawFont("font55", mRect.x + 576.0f * GuiControl.SCALE, mRect.y + 219.0f * GuiControl.SCALE,
												"-", gs.gsColor.SkyBlue, TextureMgr.AlignOPT.CENTER_MID, 0, 1.0f, true, -1, true, false ,NetMessage.eLANGUAGE_CODE.LANGUAGE_CODE_KOR );
			}
			else
			{
				// Grade icons follow the same fixed-slot scheme as the club version, reading the
				// GP or star check set.
				MixGradeCheckSet targetSet = ( Singleton<MixItemMgr>.Instance.mClickedBtnID == (int)MIX_MODE.GP )? Singleton<MixItemMgr>.Instance.mGPCheckSet : Singleton<MixItemMgr>.Instance.mStarCheckSet;

				if (targetSet.mGradeRate[(int)MIX_GRADE.S] > 0.0f)
				{
					TextureMgr.Instance.DrawInfo(mGradeIcons[(int)GRADE_TYPE.S], mRect.x + (502 + 37 * index) * GuiControl.SCALE, mRect.y + 193.0f * GuiControl.SCALE, TextureMgr.AlignOPT.LEFT_TOP );					
				}
				index++;
				
				if (targetSet.mGradeRate[(int)MIX_GRADE.A] > 0.0f)
				{
					TextureMgr.Instance.DrawInfo(mGradeIcons[(int)GRADE_TYPE.A], mRect.x + (502 + 37 * index) * GuiControl.SCALE, mRect.y + 193.0f * GuiControl.SCALE, TextureMgr.AlignOPT.LEFT_TOP );
				}
				index++;
				
				if (targetSet.mGradeRate[(int)MIX_GRADE.B] > 0.0f)
				{
					TextureMgr.Instance.DrawInfo(mGradeIcons[(int)GRADE_TYPE.B], mRect.x + (502 + 37 * index) * GuiControl.SCALE, mRect.y + 193.0f * GuiControl.SCALE, TextureMgr.AlignOPT.LEFT_TOP );
				}
				index++;
				
				if (targetSet.mGradeRate[(int)MIX_GRADE.C] > 0.0f)
				{
					TextureMgr.Instance.DrawInfo(mGradeIcons[(int)GRADE_TYPE.C], mRect.x + (502 + 37 * index) * GuiControl.SCALE, mRect.y + 193.0f * GuiControl.SCALE, TextureMgr.AlignOPT.LEFT_TOP );
				}
			}
			
			TextureMgr.Instance.DrawInfo(mInfoBtnTex, mRect.x + 454.0f * GuiControl.SCALE, mRect.y + 148.0f * GuiControl.SCALE, TextureMgr.AlignOPT.LEFT_TOP);
		
			TextureMgr.Instance.DrawInfo(mInfoBtnTex, mRect.x + 645.0f * GuiControl.SCALE, mRect.y + 148.0f * GuiControl.SCALE, TextureMgr.AlignOPT.LEFT_TOP);
			return;
		}
	}
	
	/// <summary>
	/// Draws the same layout again for covers. The prompt uses the cover count and its own message
	/// keys.
	/// </summary>
	void DrawMaterialInfo_Cover()
	{
		if (!Singleton<MixItemMgr>.Instance.IsBaseState())
			return;
			
		if (Singleton<MixItemMgr>.Instance.SelectedMaterialInvenIndex == -1)
		{
			// With more than one cover, three prompt lines are shown; otherwise a two-line message
			// is shown.
			if (Singleton<InvenManager>.Instance.GetCoverItemCount() > 1)
			{
				TextureMgr.Instance.DrawFont("font30", mRect.x + mRect.width * 0.5f, mRect.y + 153.0f * GuiControl.SCALE,
										Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_1439"),
											Color.white, 
											TextureMgr.AlignOPT.CENTER_TOP,
											0, 1.0f, true, -1, true, false,NetMessage.eLANGUAGE_CODE.LANGUAGE_CODE_KOR  );
				TextureMgr.Instance.DrawFont("font20", mRect.x + mRect.width * 0.5f, mRect.y + 190.0f * GuiControl.SCALE,
										Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_1188"),
											new Color32( 150, 150, 150, 255 ), TextureMgr.AlignOPT.CENTER_TOP, 0, 1.0f, true, -1, true, false,NetMessage.eLANGUAGE_CODE.LANGUAGE_CODE_KOR  );	
				TextureMgr.Instance.DrawFont("font20", mRect.x + mRect.width * 0.5f, mRect.y + 230.0f * GuiControl.SCALE,
										Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_1189"),
											Color.red, TextureMgr.AlignOPT.CENTER_TOP, 0, 1.0f, true, -1, true, false ,NetMessage.eLANGUAGE_CODE.LANGUAGE_CODE_KOR );
			}
			else
			{
				TextureMgr.Instance.DrawFont("font30", mRect.x + mRect.width * 0.5f, mRect.y + 160.0f * GuiControl.SCALE,
										Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_1440"),
											Color.white, 
											TextureMgr.AlignOPT.CENTER_TOP,
											0, 1.0f, true, -1, true, false,NetMessage.eLANGUAGE_CODE.LANGUAGE_CODE_KOR  );
				TextureMgr.Instance.DrawFont("font20", mRect.x + mRect.width * 0.5f, mRect.y + 200.0f * GuiControl.SCALE,
										Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_1192"),
											new Color32( 150, 150, 150, 255 ), TextureMgr.AlignOPT.CENTER_TOP, 0, 1.0f, true, -1, true, false ,NetMessage.eLANGUAGE_CODE.LANGUAGE_CODE_KOR );
			}
			return;
		}
		else
		{
			TextureMgr.Instance.DrawInfo(mBGPlusTex, mRect.x + mRect.width * 0.5f, mRect.y + 144.0f * TextureMgr.Instance.SCALE, TextureMgr.AlignOPT.CENTER_TOP );
			
			// The cover is fetched by the selected inventory index through GetCoverItem.
			InvenCoverItem targetItem = Singleton<InvenManager>.Instance.GetCoverItem(Singleton<MixItemMgr>.Instance.SelectedMaterialInvenIndex);
			
			TextureMgr.Instance.DrawInfo(mPerBG, mRect.x + 202.0f * GuiControl.SCALE, mRect.y + 161.0f * GuiControl.SCALE, TextureMgr.AlignOPT.LEFT_TOP );
			TextureMgr.Instance.DrawFont("font20", mRect.x + 350.0f * GuiControl.SCALE, mRect.y + 166.0f * GuiControl.SCALE, Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_1174"), //강화 확률
						Color.white, TextureMgr.AlignOPT.CENTER_TOP, 0, 1.0f, true, -1, true, false ,NetMessage.eLANGUAGE_CODE.LANGUAGE_CODE_KOR );
			
			string iconKey = gs.gsString.GetItemTextureName( targetItem.m_iItemID);
			TexInfo info = TaiManager.Instance.GetInfo(iconKey);					
			TextureMgr.Instance.DrawInfo(info, new Vector2(mRect.x + 119.0f * GuiControl.SCALE, mRect.y + 192.0f * GuiControl.SCALE), new Vector2(0.9f, 0.9f), Color.white, TextureMgr.AlignOPT.CENTER_MID );
			TextureMgr.Instance.DrawItemGrade(mRect.x + mRect.width - 609.0f * GuiControl.SCALE, mRect.y + 227.0f * GuiControl.SCALE, (NetMessage.eITEM_RANK)targetItem.m_Inven.itemRank, new Vector2(0.85f, 0.85f));
			
			int enchantRank = targetItem.m_Inven.enchantInfo.enchantRank;
			int enchantRankMax = targetItem.m_Inven.enchantInfo.enchantRankMax;
			int enchantRemain = targetItem.m_Inven.enchantInfo.enchantTryCountMax - targetItem.m_Inven.enchantInfo.enchantTryCount;

			// The GP button again yields false and anything else yields true before GetMixRate.
			bool bGP = (Singleton<MixItemMgr>.Instance.mClickedBtnID == (int)MIX_MODE.GP)? false : true;
			
			if (Singleton<MixItemMgr>.Instance.mClickedBtnID == -1)
			{
				TextureMgr.Instance.DrawFont("font55", mRect.x + 350.0f * GuiControl.SCALE, mRect.y + 219.0f * GuiControl.SCALE,
												"-", gs.gsColor.SkyBlue, TextureMgr.AlignOPT.CENTER_MID, 0, 1.0f, true, -1, true, false ,NetMessage.eLANGUAGE_CODE.LANGUAGE_CODE_KOR );
			}
			else
			{
				TextureMgr.Instance.DrawFont("font55", mRect.x + 350.0f * GuiControl.SCALE, mRect.y + 219.0f * GuiControl.SCALE,
												string.Concat(Singleton<MixItemMgr>.Instance.GetMixRate(bGP), "%"), gs.gsColor.SkyBlue, TextureMgr.AlignOPT.CENTER_MID, 0, 1.0f, true, -1, true, false ,NetMessage.eLANGUAGE_CODE.LANGUAGE_CODE_KOR );
			}
			
			// Covers use the same y of 163 for the rank label as golf bags.
			if (enchantRank > 0)
			{
				string rank = "+" + enchantRank.ToString();
				TextureMgr.Instance.DrawFont("font28ItemGrade", mRect.x + 142.0f * GuiControl.SCALE, mRect.y + 163.0f * GuiControl.SCALE, rank, Color.white, TextureMgr.AlignOPT.LEFT_TOP, 0, 1.0f,true, -1, true, false,NetMessage.eLANGUAGE_CODE.LANGUAGE_CODE_KOR );
			}
			
			TextureMgr.Instance.DrawInfo( mOptionListBG, mRect.x + 492.0f * GuiControl.SCALE, mRect.y + 161.0f * GuiControl.SCALE, TextureMgr.AlignOPT.LEFT_TOP );
			TextureMgr.Instance.DrawFont("font20", mRect.x + 575.0f * GuiControl.SCALE, mRect.y + 177.0f * GuiControl.SCALE, Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_1185"), //나올 옵션
						Color.white, TextureMgr.AlignOPT.CENTER_MID, 0, 1.0f, true, -1, true, false ,NetMessage.eLANGUAGE_CODE.LANGUAGE_CODE_KOR );
			
			int index = 0; // start position
			
			if (Singleton<MixItemMgr>.Instance.mClickedBtnID == -1)
			{
				TextureMgr.Instance.DrawFont("font55", mRect.x + 576.0f * GuiControl.SCALE, mRect.y + 219.0f * GuiControl.SCALE,
												"-", gs.gsColor.SkyBlue, TextureMgr.AlignOPT.CENTER_MID, 0, 1.0f, true, -1, true, false ,NetMessage.eLANGUAGE_CODE.LANGUAGE_CODE_KOR );
			}
			else
			{
				// The check set is chosen by the same GP-or-star rule, and the icons are placed in
				// the same fixed 37-pixel slots.
				MixGradeCheckSet targetSet = ( Singleton<MixItemMgr>.Instance.mClickedBtnID == (int)MIX_MODE.GP )? Singleton<MixItemMgr>.Instance.mGPCheckSet : Singleton<MixItemMgr>.Instance.mStarCheckSet;

				if (targetSet.mGradeRate[(int)MIX_GRADE.S] > 0.0f)
				{
					TextureMgr.Instance.DrawInfo(mGradeIcons[(int)GRADE_TYPE.S], mRect.x + (502 + 37 * index) * GuiControl.SCALE, mRect.y + 193.0f * GuiControl.SCALE, TextureMgr.AlignOPT.LEFT_TOP );					
				}
				index++;
				
				if (targetSet.mGradeRate[(int)MIX_GRADE.A] > 0.0f)
				{
					TextureMgr.Instance.DrawInfo(mGradeIcons[(int)GRADE_TYPE.A], mRect.x + (502 + 37 * index) * GuiControl.SCALE, mRect.y + 193.0f * GuiControl.SCALE, TextureMgr.AlignOPT.LEFT_TOP );
				}
				index++;
				
				if (targetSet.mGradeRate[(int)MIX_GRADE.B] > 0.0f)
				{
					TextureMgr.Instance.DrawInfo(mGradeIcons[(int)GRADE_TYPE.B], mRect.x + (502 + 37 * index) * GuiControl.SCALE, mRect.y + 193.0f * GuiControl.SCALE, TextureMgr.AlignOPT.LEFT_TOP );
				}
				index++;
				
				if (targetSet.mGradeRate[(int)MIX_GRADE.C] > 0.0f)
				{
					TextureMgr.Instance.DrawInfo(mGradeIcons[(int)GRADE_TYPE.C], mRect.x + (502 + 37 * index) * GuiControl.SCALE, mRect.y + 193.0f * GuiControl.SCALE, TextureMgr.AlignOPT.LEFT_TOP );
				}
			}
			
			TextureMgr.Instance.DrawInfo(mInfoBtnTex, mRect.x + 454.0f * GuiControl.SCALE, mRect.y + 148.0f * GuiControl.SCALE, TextureMgr.AlignOPT.LEFT_TOP);
		
			TextureMgr.Instance.DrawInfo(mInfoBtnTex, mRect.x + 645.0f * GuiControl.SCALE, mRect.y + 148.0f * GuiControl.SCALE, TextureMgr.AlignOPT.LEFT_TOP);
			return;
		}
	}
	
	/// <summary>
	/// Refreshes the panel's cached item data from MixItemMgr and draws the item's icon, name,
	/// enchant rank, grade, combined stats and composed option.
	/// </summary>
	protected void DrawItemInfo()
	{
		// The null check runs on the cached field before it is refreshed, so a null from the
		// constructor skips drawing for the rest of the panel's life.
		if ( mInvenItemBase == null)
			return;
		
		// Re-reading the item every frame picks up the new item object the manager may hold after
		// a mix.
		mInvenItemBase = Singleton<MixItemMgr>.Instance.Item;		
		if ( Singleton<MixItemMgr>.Instance.IsClubMix )
		{
			// The same type-by-flag rule applies as in the constructor; a wrong flag makes the
			// cast null and the following line throws.
			InvenClubItem item = mInvenItemBase as InvenClubItem;
			mItemRank = item.m_Inven.itemRank;			
			mEnchantInfo = item.m_Inven.enchantInfo;
			mComposeIndex = item.m_Inven.option[0].currentIndex;
			nClubOptionAbility = item.GetClubOptionAbility();
		}		
		else if (Singleton<MixItemMgr>.Instance.IsGolfBagMix)
		{
			InvenGolfBagItem item = mInvenItemBase as InvenGolfBagItem;
			mItemRank = item.m_Inven.itemRank;			
			mEnchantInfo = item.m_Inven.enchantInfo;
			mComposeIndex = item.m_Inven.option[0].currentIndex;
			nClubOptionAbility = item.GetClubOptionAbility();
		}		
		else 
		{
			InvenCoverItem item = mInvenItemBase as InvenCoverItem;
			mItemRank = item.m_Inven.itemRank;			
			mEnchantInfo = item.m_Inven.enchantInfo;
			mComposeIndex =item.m_Inven.option[0].currentIndex;
			nClubOptionAbility = item.GetClubOptionAbility();
		}
		
		// The title key and option grade are only refreshed when an option exists. At zero, both
		// keep their previous values.
		if (mComposeIndex > 0)
		{
			mComposeStrKey = Singleton<MixItemMgr>.Instance.GetTitleKey(mComposeIndex);
			mOptionGrade = Singleton<MixItemMgr>.Instance.GetOptionGrade(mComposeIndex);
		}
		
		// The abt order is 0 distance, 1 curve, 2 swing, 3 height, which differs from the order
		// DrawAbility receives them in below.
		int dis = mEnchantInfo.abt[0];
		int swi = mEnchantInfo.abt[2];
		int curve = mEnchantInfo.abt[1];
		int high = mEnchantInfo.abt[3];
		
		int enchantRank = mEnchantInfo.enchantRank;
		int enchantRankMax = mEnchantInfo.enchantRankMax;
		int enchantRemain = mEnchantInfo.enchantTryCountMax - mEnchantInfo.enchantTryCount;
		
		// This uses TextureMgr's SCALE, while other spots in the file use GuiControl.SCALE.
		float scale = TextureMgr.Instance.SCALE;

		//item info
		string iconKey = gs.gsString.GetItemTextureName( mInvenItemBase.m_iItemID);
		TexInfo info = TaiManager.Instance.GetInfo(iconKey);					
		// The item icon is drawn at full scale, centred at (137, 75) scaled within the panel.
		TextureMgr.Instance.DrawInfo(info, new Vector2(mRect.x + 137.0f * scale, mRect.y + 75.0f * scale), new Vector2(1.0f, 1.0f), Color.white, TextureMgr.AlignOPT.CENTER_MID );
		
		// x and y are the top-left of the text column. y moves down by 30 scaled pixels for the
		// stats row and another 46 for the option line.
		float x = mRect.x + 225.0f * scale;
		float y = mRect.y + 28.0f * scale;
			
        //클럽,골프가방 제목
        TextureMgr.Instance.DrawFont("font20", x, y-4.0f *scale, sItemName,
		    Color.white, TextureMgr.AlignOPT.LEFT_TOP, 0, 1.5f, true, -1, true , false, NetMessage.eLANGUAGE_CODE.LANGUAGE_CODE_KOR );
           
        //강화 등급
        if (enchantRank > 0)
		{
			string rank = "+" + enchantRank.ToString();
			TextureMgr.Instance.DrawFont("font28ItemGrade", mRect.x + 150.0f * scale, mRect.y + 40.0f * scale, rank, Color.white, TextureMgr.AlignOPT.LEFT_TOP,0,1.0f,true,-1,true,false,NetMessage.eLANGUAGE_CODE.LANGUAGE_CODE_KOR );
		}
        
        //클럽 아이템 등급
        TextureMgr.Instance.DrawItemGrade(mRect.x + mRect.width - 138.0f * scale, y - 5.0f * scale, (NetMessage.eITEM_RANK)mItemRank);
       
           
        //능력치 표시
		y += 30.0f * scale; // line space
		
		// Each stat is the enchant base plus the option value at the same index. For example, abt
		// {10, 5, 7, 3} and options {2, 0, 1, 0} give distance 12, swing 8, curve 5 and height 3.
		int abtAbility1 = dis + nClubOptionAbility[0];
		int abtAbility2 = swi + nClubOptionAbility[2];
		int abtAbility3 = curve + nClubOptionAbility[1];
		int abtAbility4 = high + nClubOptionAbility[3];
		
		// The values are passed in the order distance, swing, curve, height, which matches the
		// ability1 to ability4 sums above.
		TextureMgr.Instance.DrawAbility(x, y, abtAbility1, abtAbility2, abtAbility3, abtAbility4, Color.black, 0.0f, true, 1.0f, 1.0f);

		// start end position
		y += 46.0f * scale;
		
		// A grade of zero hides the option line. Any positive grade must be a key in mGradeIcons.
		if ( mOptionGrade > 0 )
		{
			// The grade icon sits 17 scaled pixels left of the column, and the option's localized
			// title follows 22 to the right.
			TextureMgr.Instance.DrawInfo( mGradeIcons[mOptionGrade], x - 17.0f * GuiControl.SCALE, y - 14.0f * scale, TextureMgr.AlignOPT.LEFT_TOP );
			
			TextureMgr.Instance.DrawFont("font20", x + 22.0f * GuiControl.SCALE, y - 4.0f * scale, Singleton<LocalizedMgr>.Instance.GetLocalText(mComposeStrKey),
									Color.white, TextureMgr.AlignOPT.LEFT_TOP, 0, 1.0f, true, -1, true, false ,NetMessage.eLANGUAGE_CODE.LANGUAGE_CODE_KOR );
		}
	}
	#endregion
	
	#region Mix_FSM
	
	/// <summary>
	/// Begins the mix visuals. It clears the clicked button, starts the gauge and loops the gauge
	/// sound until EndMix stops it.
	/// </summary>
	public void StartMix()
	{
		// Resetting to -1 means the rate and option panels show "-" when the panel returns to the
		// base state, until a mix button is clicked again.
		Singleton<MixItemMgr>.Instance.mClickedBtnID = -1;
		
		// The gauge's progress drives DrawProgress's percentage while the manager is in the
		// progress state.
		mGauge.Start();
		// The second argument true requests looping. The returned AudioSource is kept so that
		// EndMix can stop this specific sound.
		mGaugeSound = Singleton<EffectSoundManager>.Instance.Play("UI/Enchant/Enhance_gage", true);
	}
	
	/// <summary>
	/// Destroys the current one-shot animation, if any, and clears the reference, so calling it
	/// twice is harmless.
	/// </summary>
	public void DestroyOneShotAni()
	{
		if ( mOneShotAni != null )
		{
			mOneShotAni.Destroy();
			mOneShotAni = null;
		}
	}
	
	/// <summary>
	/// Called through ScheduleMgr after a successful mix. It shows or updates the recovery
	/// countdown for the new option when beforeIndex is above zero and limitedTime is still ahead.
	/// </summary>
	void ResetRecoveryBtn()
	{
		// The new option comes from the manager rather than from the item's option[0], which the
		// constructor used.
		ITEM_OPTION curOption = Singleton<MixItemMgr>.Instance.GetNewItemOption();
		if (curOption.beforeIndex > 0)
		{
			System.DateTime recoveryTime = Singleton<TimeManager>.Instance.SetTime(curOption.limitedTime);
			System.TimeSpan dif = recoveryTime - Singleton<TimeManager>.Instance.GetCurrentTime();
			if (dif.TotalSeconds > 0)
			{
				// When no recovery button exists, a new one is created at layer 0. Otherwise the
				// existing instance only gets its target time reset, so two countdowns never
				// stack.
				if (UI_RecoveryBtn.Instance == null)
				{
					new UI_RecoveryBtn(this, TextureMgr.AlignOPT.RIGHT_TOP,
													60.0f,
													88.0f,
													recoveryTime);
					UI_RecoveryBtn.Instance.SetLayer(0);
				}
				else
				{
					// Reuses the existing button and moves its countdown to the new recovery time.
					UI_RecoveryBtn.Instance.ResetTime(recoveryTime);
				}
			}
		}
	}
	
	/// <summary>
	/// Finishes a mix. It plays the outcome effects, clears the selected material, stops the gauge
	/// sound and then tells the manager the one-shot has ended.
	/// </summary>
	public void EndMix()
	{	
		// The manager's EndAni runs before any of this panel's effects are created.
		Singleton<MixItemMgr>.Instance.EndAni();
		
		// The particle position is passed as a Vector3 of fractional values, not panel pixels.
		new UI_Particle(this, "prefabs/p_enchant", new Vector3(0.036f, 0.782f, 0));
	
		// On success the success animation sits 15 scaled pixels below the panel centre; on
		// failure the fail animation sits 65 below.
		if ( Singleton<MixItemMgr>.Instance.mComposeSuccess )
		{
			mOneShotAni = new GuiOneShotAni_Enchant( this, "TinyAni/enchant_success", new Vector2(mRect.x + mRect.width * 0.5f, mRect.y + mRect.height * 0.5f + 15.0f * TextureMgr.Instance.SCALE), null );
			Singleton<EffectSoundManager>.Instance.PlayOneShot("UI/Enchant/Enhance_success");
			
			// On success the info button is destroyed and its reference cleared so it is not
			// destroyed again.
			if ( mInfoBtn != null )
			{
				mInfoBtn.Destroy();
				mInfoBtn = null;
			}
			
			// ResetRecoveryBtn is queued with a delay argument of 200 instead of being called now,
			// so the recovery button is updated after the rest of EndMix has run.
			Singleton<ScheduleMgr>.Instance.AddFunc(new ReserveFunc(ResetRecoveryBtn), 200);
		}
		else
		{
			mOneShotAni = new GuiOneShotAni_Enchant( this, "TinyAni/enchant_fail", new Vector2(mRect.x + mRect.width * 0.5f, mRect.y + mRect.height * 0.5f + 65.0f * TextureMgr.Instance.SCALE), null );
		}
		
		// Clearing the selection makes the material block show the prompt again on the next
		// base-state draw.
		Singleton<MixItemMgr>.Instance.SelectedMaterialInvenIndex = -1;
		
		// The null check covers EndMix running without a prior StartMix.
		if ( mGaugeSound != null )
			Singleton<EffectSoundManager>.Instance.Stop(mGaugeSound);
		
		// The manager is notified last, after the selection has been cleared and the sound
		// stopped.
		Singleton<MixItemMgr>.Instance.OneShotAniEnd();
	}
	
	#endregion
	
	/// <summary>
	/// Handles a tap. In the result state any tap returns to ready; otherwise it opens help or info
	/// pages depending on where the tap lands. It always returns true.
	/// </summary>
	public override bool onTap_1(Vector2 position)
	{
		// In the result state the tap is consumed by SetToReady, and no help area is checked.
		if ( Singleton<MixItemMgr>.Instance.IsResultState() )
		{
			Singleton<MixItemMgr>.Instance.SetToReady();
			return true;
		}
		
		// The info area is the top 40 percent of the panel. For a panel 400 pixels tall that is
		// the first 160 pixels.
		Rect infoHelpRT = new Rect(mRect.x, 
								  mRect.y, 
								  mRect.width, 
								  mRect.height * 0.4f);
		
		// A tap there opens the composed option's detail message, but only when an option exists
		// (mComposeIndex above zero).
		if ( infoHelpRT.Contains(position) && mComposeIndex > 0 )
		{
			string msg = Singleton<LocalizedMgr>.Instance.GetLocalText( Singleton<MixItemMgr>.Instance.GetDetailKey2(mComposeIndex) );
			new UI_MyInfo_InfoMsg2(this, TextureMgr.AlignOPT.LEFT_TOP, 205.0f, 139.0f, msg, 0.0f);
		}
		
		// With no material selected, the rate and option help areas are not active, so the tap
		// ends here.
		if (Singleton<MixItemMgr>.Instance.SelectedMaterialInvenIndex == -1)
			return true;
		
		// Both hit areas start at 153 scaled pixels and span their background textures' scaled
		// sizes; the rate area starts at x 202 and the option area at x 492.
		Rect mixRateHelpRT = new Rect(mRect.x + 202.0f * GuiControl.SCALE, mRect.y + 153.0f * GuiControl.SCALE, mPerBG.Width * GuiControl.SCALE, mPerBG.Height * GuiControl.SCALE); 
		Rect mixTypeHelpRT = new Rect(mRect.x + 492.0f * GuiControl.SCALE, mRect.y + 153.0f * GuiControl.SCALE, mOptionListBG.Width * GuiControl.SCALE, mOptionListBG.Height * GuiControl.SCALE);
		
		// The two checks are independent, so a point inside both rectangles would open both help
		// pages.
		if (mixRateHelpRT.Contains(position))
		{		
			new UI_MixRateHelpPage();
		}
		
		if(mixTypeHelpRT.Contains(position))
		{		
			new UI_MixTypeHelpPage();
		}		
		
		return true;
	}
	
	/// <summary>
	/// Runs the base teardown first, then detaches from the manager.
	/// </summary>
	public override void onDestroy()
	{
		base.onDestroy();
		// Clearing the manager's reference stops it from calling StartMix or EndMix on a destroyed
		// panel.
		Singleton<MixItemMgr>.Instance.mPanelControl = null;
	}
}
