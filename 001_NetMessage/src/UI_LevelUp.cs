/*
 * Shows the full-screen level-up popup and the small controls it needs: a medal with the level
 * drawn from digit images, a guest prompt with two buttons, and a delayed cancel button.
 * UI_LevelUp moves through an integer page state driven by Update and taps. The pages are an
 * opening animation, a reward page, an optional second page for VIP experience levels, then a
 * closing animation. When the closing animation ends, the level's stat gains are applied and
 * control passes to a review popup or to CLevelData.EndPopup. The guest box registers itself with
 * HubJoinInductionManager while it lives, and when destroyed it confirms and dequeues the popup
 * queue.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using gs;

/// <summary>
/// Draws a medal image with a level number centred on it. The digit width table is built once in
/// the constructor, so each frame only looks up a start offset.
/// </summary>
public class UI_LevelUpMedal : GuiControl
{
	TexInfo mMedal = null;
	int mLevel = 0;
	List<TexInfo> mNumberList = new List<TexInfo>();
	/// <summary>
	/// Holds half of the summed unscaled digit widths for every number from 0 to 199, indexed by
	/// the number itself. DrawNum uses it as the right edge of the last digit so that the whole
	/// number is centred.
	/// </summary>
	List<int> mStartPosX = new List<int>();

	public UI_LevelUpMedal( GuiControl parent, string medalName, int level )
	{
		mMedal = TaiManager.Instance.GetInfo( medalName );
		mLevel = level;

		// Sizes the control to the medal image and places it with CENTER_MID alignment at offset
		// (0, 195) within the parent.
		OriginalInfo info = TextureMgr.AdjRect( parent, TextureMgr.AlignOPT.CENTER_MID, 0, 195, mMedal.Width, mMedal.Height );
		Init( parent, info );

		// Digit images 0 to 9 are stored so that mNumberList[d] is the image for digit d, which
		// both DrawNum and the width table rely on.
		for( int i = 0; i < 10; ++i )
		{
			string medal_num = string.Format("ios_img_levelnomber_{0}", i);
			mNumberList.Add( TaiManager.Instance.GetInfo( medal_num ) );
		}

		for( int i = 0; i < 200; ++i )
		{
			int n = 0;
			string num2 = i.ToString();
			foreach ( char t in num2 )
			{
				// Each character of the decimal text is a digit turned back into an index. For 12,
				// if the widths of '1' and '2' are 20 and 24, the entry is (20+24)/2 = 22, and
				// integer division drops any half.
				n += mNumberList[int.Parse(string.Format("{0}", t))].Width;
			}
			mStartPosX.Add( n / 2 );
		}
	}

	public override void Draw(Material mat)
	{
		base.Draw( mat );
		TextureMgr.Instance.DrawInfo( mMedal, new Vector2( mRect.x, mRect.y ), new Vector2(1, 1), Color.white, TextureMgr.AlignOPT.LEFT_TOP );
		// The number is centred on the medal's horizontal middle and placed 46% of the way down.
		DrawNum( mRect.x + mRect.width * 0.5f, mRect.y + mRect.height * 0.46f, mLevel );
	}

	/// <summary>
	/// Draws number centred on x by walking its digits from the least significant, each
	/// right-aligned at the current offset. number must be between 0 and 199, because that is the
	/// range of mStartPosX.
	/// </summary>
	void DrawNum( float x, float y, int number )
	{
		// With the widths above, 12 starts at 22 and draws '2' with its right edge at x+22*SCALE.
		// It then moves to 22-24 = -2 and draws '1' ending there, so the digits span -22 to +22.
		int plus_x = mStartPosX[number];
		// A do/while is used so that 0 still draws a single '0' digit.
		do {
			int n = number % 10;
			TexInfo ti = mNumberList[n];
			// The offset stays in unscaled units and is only multiplied by SCALE here, so the
			// width subtraction below uses the same units as the table.
			TextureMgr.Instance.DrawInfo( ti, new Vector2( x + plus_x * TextureMgr.Instance.SCALE, y ), new Vector2(1, 1), new Color(1,1,1,1), TextureMgr.AlignOPT.RIGHT_MID );
			number /= 10;
			plus_x -= ti.Width;
		}
		while ( 1 <= number );
	}
}

/// <summary>
/// Full-screen level-up popup whose page state moves from 0 to 1, optionally to 2, then to 3,
/// through Update and onTap_1.
/// </summary>
public class UI_LevelUp : GuiControl
{
	TexInfo mBG;
	TexInfo mBG2;
	protected IKAniState mAni;
	protected IKAniState mOpenAni;
	protected IKAniState mCloseAni;
	int mLevel = 0;
	/// <summary>
	/// Page state: 0 is the opening animation, 1 the reward page, 2 the second page for VIP
	/// experience levels, and 3 the closing animation. Draw, Update and onTap_1 all branch on it.
	/// </summary>
	int mStartAniState = 0;
	/// <summary>
	/// Seconds since the last state change, reset at each change; only the three-second gate on
	/// leaving state 2 reads it.
	/// </summary>
	float mStateTime = 0;
	LevelInfoSt mLevelData;
	bool mAddReward = false;
	/// <summary>
	/// The get and lose levels from CVipScript are set only for non-VIP members and otherwise stay
	/// 0. onTap_1 and Draw compare them against mLevel.
	/// </summary>
	private int m_nVIPExperimenceGetLevel;
	private int m_nVIPExperimenceLoseLevel;

	TexInfo mLabel1;
	TexInfo mLabel2;
	TexInfo mLabel3;
	TexInfo mLabel4;

	TexInfo mStarInfo;
	TexInfo mDrinkInfo;

	/// <summary>
	/// Millisecond counter that Update wraps by subtracting 1000 once it passes 1000. Draw shows
	/// mBG below 500 and mBG2 above it, giving a one-second blink.
	/// </summary>
	int mForBlink = 0;

	/// <summary>
	/// When set, the reward page shows a different subtitle placed lower and skips the stat and
	/// drink/star rewards.
	/// </summary>
	bool mSpecial = false;

	public UI_LevelUp( GuiControl parent, int level, bool addReward, bool special = false )
	{
		UIManager.Instance.SetSwitchGUIEnable(UIManager.eGUIType.OLDGUI, true);

		mSpecial = special;

		var beforeChargeSet = Singleton<DrinkManager>.Instance.GetInfoSet(level - 1);
		var currentChargeSet = Singleton<DrinkManager>.Instance.GetInfoSet(level);
		
		// The refill timestamp is reset only when this level is the first to grant charges, that
		// is, the previous level's ChargeCount was 0 and this one's is above 0.
		if (beforeChargeSet.ChargeCount == 0 && currentChargeSet.ChargeCount > 0)
		{
			Singleton<DrinkManager>.Instance.mAddedTime = System.DateTime.Now;
		}

		mAddReward = addReward;

		// Covers the whole screen, so the dim overlay drawn in Draw fills it.
		OriginalInfo info = TextureMgr.AdjRect( new Rect( 0, 0, Screen.width, Screen.height ) );
		Init( parent, info );

		mLabel1 = TaiManager.Instance.GetInfo( "ios_img_ability_big_P" );
		mLabel2= TaiManager.Instance.GetInfo( "ios_img_ability_big_I" );
		mLabel3= TaiManager.Instance.GetInfo( "ios_img_ability_big_C" );
		mLabel4 = TaiManager.Instance.GetInfo( "ios_img_ability_big_S" );

		mStarInfo = TaiManager.Instance.GetInfo("ios_img_popup_result_cash");
		mDrinkInfo = TaiManager.Instance.GetInfo("ios_img_popup_result_drink");

		mLevelData = CLevelData.Instance.GetInfo( level );
		// A missing level row falls back to level 1's data, so Draw and LevelUpDataApply always
		// read a row; mLevel still keeps the requested level.
		if( mLevelData == null )
		{
			mLevelData = CLevelData.Instance.GetInfo( 1 );
		}
		mLevel = level;

		mAni = new IKAniState();
		mOpenAni = new IKAniState();
		mCloseAni = new IKAniState();

		IKAnimation ikAni = new IKAnimation();
		ikAni.LoadData( "TinyAni/levelup" );
		// mAni plays in states 1 and 2 and is never checked for an end. The open and close
		// animations are initialised with false, and Update polls their IsEnd to change state.
		mAni.Init( ikAni, true );

		IKAnimation ikAni_open = new IKAnimation();
		ikAni_open.LoadData( "TinyAni/levelup_open" );
		mOpenAni.Init( ikAni_open, false );

		IKAnimation ikAni_close = new IKAnimation();
		ikAni_close.LoadData( "TinyAni/levelup_close" );
		mCloseAni.Init( ikAni_close, false );

		mBG = TaiManager.Instance.GetInfo( "ios_img_levelup_bg" );
		mBG2 = TaiManager.Instance.GetInfo( "ios_img_levelup_bg2" );
		mUseGesture = true;
		
		// The medal is created with this popup as its parent and is not stored; its digits come
		// from mLevel.
		new UI_LevelUpMedal( this, gsString.MyGradeCircleImg(), mLevel );
		Singleton<EffectSoundManager>.Instance.PlayOneShot( "LevelUp", 1f );
		//Guest가 최초1회 레벨업 시
		if (Singleton<LoginData>.Instance.IsGuestLogin() && Singleton<CLevelData>.Instance.GetInfo(mLevel) != null && (Singleton<CLevelData>.Instance.GetInfo(mLevel).popuplevel == 1))
		{
			// Runs only for a guest whose level row has popuplevel 1. That row is read fresh from
			// Singleton<CLevelData>, not taken from the fallback-adjusted mLevelData.
			Singleton<HubJoinInductionManager>.Instance.OnHubJoin();
		}

		Singleton<DrinkManager>.Instance.SetChargeInterval();
		new UI_Particle(this, "prefabs/p_levelup", new Vector3(0f, 0f, 0f));
		// Reaching level 2 sends the same tutorial-complete event to both tracking scripts.
		if (level == 2)
        {
            TuneScript.SendEvent("Tutorial Complete");
            SingularScript.SendEvent("Tutorial Complete");
        }

        // Both get and lose levels start from the player's stored level, not the level argument.
        if (!Singleton<VIPManager>.Instance.IsVipMember(false, false))
        {
            // Vip체험 정보
            m_nVIPExperimenceGetLevel = CVipScript.Instance.GetNextVipExperimenceLevel(RoomManager.Instance.MyPlayer.m_MyInfo.level, true, MEMBERSHIPTYPE.MEMBERSHIPTYPE_VIP);
            m_nVIPExperimenceLoseLevel = CVipScript.Instance.GetNextVipExperimenceLevel(RoomManager.Instance.MyPlayer.m_MyInfo.level, false, MEMBERSHIPTYPE.MEMBERSHIPTYPE_VIP);
        }
    }

	public override void Draw(Material mat)
	{
		// A half-transparent black overlay (alpha 128 of 255) is drawn in every state, beneath
		// everything else.
		TextureMgr.Instance.DrawSolidRect( mRect, new Color32(0, 0, 0, 128) );

		if( mStartAniState == 0 )
		{
			mOpenAni.Draw( new Vector2( mRect.x + mRect.width *0.5f, mRect.y + mRect.height *0.5f + 40 * TextureMgr.Instance.SCALE ) );
		}
		else if( mStartAniState == 1 || mStartAniState == 2 )
		{
			// Below 500 ms on the blink counter the first background is shown; from 500 to 1000
			// the second.
			if( mForBlink < 500 )
				TextureMgr.Instance.DrawInfo( mBG, new Vector2( mRect.x + mRect.width *0.5f, mRect.y + mRect.height *0.5f + 40 * TextureMgr.Instance.SCALE ), new Vector2(1, 1), Color.white, TextureMgr.AlignOPT.CENTER_MID );
			else
				TextureMgr.Instance.DrawInfo( mBG2, new Vector2( mRect.x + mRect.width *0.5f, mRect.y + mRect.height *0.5f + 40 * TextureMgr.Instance.SCALE ), new Vector2(1, 1), Color.white, TextureMgr.AlignOPT.CENTER_MID );

			mAni.Draw( new Vector2( mRect.x + mRect.width *0.5f, mRect.y + mRect.height *0.5f - 220 * TextureMgr.Instance.SCALE ) );
			
			// Only state 1 shows rewards. State 2 reuses the background and animation but swaps
			// the text for a VIP experience message.
			if ( mStartAniState == 1 )
			{
				TextureMgr.Instance.DrawFont("font30", mRect.x + mRect.width *0.5f , mRect.y + mRect.height *0.5f - 113 * TextureMgr.Instance.SCALE, LocalizedMgr.Instance.GetLocalText("SOURCECODE_221"), new Color32(255, 169, 1, 255), TextureMgr.AlignOPT.CENTER_MID );
                if (mSpecial == true)
                    TextureMgr.Instance.DrawFont("font20", mRect.x + mRect.width * 0.5f, mRect.y + mRect.height * 0.5f + 34 * TextureMgr.Instance.SCALE, LocalizedMgr.Instance.GetLocalText("SOURCECODE_1148"), Color.white, TextureMgr.AlignOPT.CENTER_MID);
                else
                    TextureMgr.Instance.DrawFont("font20", mRect.x + mRect.width * 0.5f, mRect.y + mRect.height * 0.5f + 84 * TextureMgr.Instance.SCALE, LocalizedMgr.Instance.GetLocalText("SOURCECODE_527"), Color.white, TextureMgr.AlignOPT.CENTER_MID);

                if (mSpecial == false)
                {
                    float adjscale = TextureMgr.Instance.SCALE;
                    // A level that grants ability points shows only that line. Otherwise the four
                    // stat changes are shown in P, I, C, S order.
                    if (mLevelData.abtPoint > 0)
                    {
                        string strAbtPoint = string.Format("{0} +{1}", LocalizedMgr.Instance.GetLocalText("SOURCECODE_43"), mLevelData.abtPoint);
                        TextureMgr.Instance.DrawFont("font30", mRect.x + mRect.width * 0.5f, mRect.y + mRect.height * 0.5f - 28 * adjscale, strAbtPoint, gsColor.Orange, TextureMgr.AlignOPT.CENTER_MID, 0, 0.9f);
                    }
                    else
                    {
                        string plus1 = string.Empty;
                        // The '+' is added only for positive values; a negative stat prints its
                        // own minus, and zero prints as plain 0.
                        if (mLevelData.stat_p > 0)
                        {
                            plus1 += "+";
                        }
                        TextureMgr.Instance.DrawInfo(mLabel1, mRect.x + mRect.width * 0.5f - 142f * adjscale, mRect.y + mRect.height * 0.5f - 30f * adjscale, TextureMgr.AlignOPT.CENTER_MID);
                        TextureMgr.Instance.DrawFont("font30_Main", mRect.x + mRect.width * 0.5f - 134f * adjscale, mRect.y + mRect.height * 0.5f - 28f * adjscale, plus1 + mLevelData.stat_p.ToString(), Color.black, TextureMgr.AlignOPT.CENTER_MID, 0, 0.9f);

                        string plus2 = string.Empty;
                        if (mLevelData.stat_i > 0)
                        {
                            plus2 += "+";
                        }
                        TextureMgr.Instance.DrawInfo(mLabel2, mRect.x + mRect.width * 0.5f - 47f*adjscale, mRect.y + mRect.height * 0.5f - 30f*adjscale, TextureMgr.AlignOPT.CENTER_MID);
                        TextureMgr.Instance.DrawFont("font30_Main", mRect.x + mRect.width * 0.5f - 39f*adjscale, mRect.y + mRect.height * 0.5f - 28f*adjscale, plus2 + mLevelData.stat_i.ToString(), Color.black, TextureMgr.AlignOPT.CENTER_MID, 0, 0.9f);

                        string plus3 = string.Empty;
                        if (mLevelData.stat_c > 0)
                        {
                            plus3 += "+";
                        }
                        TextureMgr.Instance.DrawInfo(mLabel3, mRect.x + mRect.width * 0.5f + 47f*adjscale, mRect.y + mRect.height * 0.5f - 30f*adjscale, TextureMgr.AlignOPT.CENTER_MID);
                        TextureMgr.Instance.DrawFont("font30_Main", mRect.x + mRect.width * 0.5f + 55f*adjscale, mRect.y + mRect.height * 0.5f - 28f*adjscale, plus3 + mLevelData.stat_c.ToString(), Color.black, TextureMgr.AlignOPT.CENTER_MID, 0, 0.9f);

                        string plus4 = string.Empty;
                        if (mLevelData.stat_s> 0)
                        {
                            plus4 += "+";
                        }
                        TextureMgr.Instance.DrawInfo(mLabel4, mRect.x + mRect.width * 0.5f + 142f*adjscale, mRect.y + mRect.height * 0.5f - 30f*adjscale, TextureMgr.AlignOPT.CENTER_MID);
                        TextureMgr.Instance.DrawFont("font30_Main", mRect.x + mRect.width * 0.5f + 150f*adjscale, mRect.y + mRect.height * 0.5f - 28f*adjscale, plus4 + mLevelData.stat_s.ToString(), Color.black, TextureMgr.AlignOPT.CENTER_MID, 0, 0.9f);
                        
                    }

                    // When both drink and star are granted they sit side by side, and a drink-only
                    // grant may read MAX. Any other case falls to the star branch, which shows
                    // '+0' when star is also 0.
                    if (mLevelData.drink > 0 && mLevelData.star > 0) //리필 음료 + 별 동시 지급
                    {
                        TextureMgr.Instance.DrawInfo(mDrinkInfo, mRect.x + mRect.width / 2f + (-95f * TextureMgr.Instance.SCALE), mRect.y + mRect.height * 0.5f + +25*adjscale, new Vector2(0.5f, 0.5f), Color.white, TextureMgr.AlignOPT.CENTER_MID);
                        TextureMgr.Instance.DrawFont("font55_Main", mRect.width / 2f + (-45f * TextureMgr.Instance.SCALE), mRect.y + mRect.height * 0.5f + 27*adjscale, "+" + mLevelData.drink, Color.white, TextureMgr.AlignOPT.CENTER_MID, 0, 0.7f);
                        TextureMgr.Instance.DrawInfo(mStarInfo, mRect.x + mRect.width / 2f + (45f*TextureMgr.Instance.SCALE), mRect.y + mRect.height * 0.5f + +25*adjscale, new Vector2(0.5f, 0.5f), Color.white, TextureMgr.AlignOPT.CENTER_MID);
                        TextureMgr.Instance.DrawFont("font55_Main", mRect.x + mRect.width / 2f + (95f * TextureMgr.Instance.SCALE), mRect.y + mRect.height * 0.5f + 27*adjscale, "+" + mLevelData.star.ToString(), Color.white, TextureMgr.AlignOPT.CENTER_MID, 0, 0.7f);
                    }

                    else if (mLevelData.drink > 0) //리필 음료
                    {
                        TextureMgr.Instance.DrawInfo(mDrinkInfo, mRect.x + mRect.width / 2f + (-25f * TextureMgr.Instance.SCALE), mRect.y + mRect.height * 0.5f + 25*adjscale, new Vector2(0.5f, 0.5f), Color.white, TextureMgr.AlignOPT.CENTER_MID);
                        
                        // MAX replaces the amount when the row holds 9999, or when current drinks
                        // plus this grant reach the grade's limit, for example 8 held plus 3
                        // granted against a limit of 10.
                        if(mLevelData.drink == 9999 || 
                            RoomManager.Instance.MyPlayer.m_MyInfo.drink + mLevelData.drink >= DrinkManager.Instance.GetDrinkInfo(RoomManager.Instance.MyPlayer.m_MyInfo.grade).mDrinkLimit)
                        {
                            TextureMgr.Instance.DrawFont("font55_Main", mRect.x + mRect.width / 2f + (35f * TextureMgr.Instance.SCALE), mRect.y + mRect.height * 0.5f + 27*adjscale, LocalizedMgr.Instance.GetLocalText("strkey_MAX", true), gsColor.Orange, TextureMgr.AlignOPT.CENTER_MID, 0, 0.7f);
                        }
                        else
                        {
                            TextureMgr.Instance.DrawFont("font55_Main", mRect.x + mRect.width / 2f + (25f * TextureMgr.Instance.SCALE), mRect.y + mRect.height * 0.5f + 27*adjscale, "+" + mLevelData.drink, Color.white, TextureMgr.AlignOPT.CENTER_MID, 0, 0.7f);
                        }
                    }

                    else //별
                    {
                        TextureMgr.Instance.DrawInfo(mStarInfo, mRect.x + mRect.width / 2f + (-25f * TextureMgr.Instance.SCALE), mRect.y + mRect.height * 0.5f + +25*adjscale, new Vector2(0.5f, 0.5f), Color.white, TextureMgr.AlignOPT.CENTER_MID);
                        TextureMgr.Instance.DrawFont("font55_Main", mRect.x + mRect.width / 2f + (25f * TextureMgr.Instance.SCALE), mRect.y + mRect.height * 0.5f + 27*adjscale, "+" + mLevelData.star.ToString(), Color.white, TextureMgr.AlignOPT.CENTER_MID, 0, 0.7f);
                    }
                }
				
			}
            //vip체험 경고
            else if (mLevel == m_nVIPExperimenceGetLevel)
            {
                // Second page for the level that grants VIP experience; its format string is
                // filled with the level at which the experience is lost.
                TextureMgr.Instance.DrawFont("font30", mRect.x + mRect.width * 0.5f, mRect.y + mRect.height * 0.5f - 113 * TextureMgr.Instance.SCALE, LocalizedMgr.Instance.GetLocalText("SOURCECODE_1649"), new Color32(255, 169, 1, 255), TextureMgr.AlignOPT.CENTER_MID);
                TextureMgr.Instance.DrawFont("font20", mRect.x + mRect.width * 0.5f, mRect.y + mRect.height * 0.5f - 37 * TextureMgr.Instance.SCALE, string.Format(LocalizedMgr.Instance.GetLocalText("SOURCECODE_1650"), m_nVIPExperimenceLoseLevel), Color.white, TextureMgr.AlignOPT.CENTER_TOP);
            }
            else
            {
                // Second page reached when mLevel matches the lose level but not the get level.
                TextureMgr.Instance.DrawFont("font30", mRect.x + mRect.width * 0.5f, mRect.y + mRect.height * 0.5f - 113 * TextureMgr.Instance.SCALE, LocalizedMgr.Instance.GetLocalText("SOURCECODE_1651"), new Color32(255, 169, 1, 255), TextureMgr.AlignOPT.CENTER_MID);
                TextureMgr.Instance.DrawFont("font20", mRect.x + mRect.width * 0.5f, mRect.y + mRect.height * 0.5f - 53 * TextureMgr.Instance.SCALE, LocalizedMgr.Instance.GetLocalText("SOURCECODE_1652"), Color.white, TextureMgr.AlignOPT.CENTER_TOP);
            }
            // base.Draw runs last and only in states 1 and 2, so anything it draws lies over the
            // page text and is absent during the open and close animations.
            base.Draw(mat);
		}
		else if( mStartAniState == 3 )
		{
			mCloseAni.Draw( new Vector2( mRect.x + mRect.width *0.5f, mRect.y + mRect.height *0.5f+ 40 * TextureMgr.Instance.SCALE ) );
		}
	}

	public override void Update(int timeElapsed)
	{
		base.Update(timeElapsed);

		// Re-enables the old GUI whenever UGUI is current, repeating the constructor's switch
		// every frame.
		if (UIManager.Instance.CurrentGUI == UIManager.eGUIType.UGUI)
		{
			UIManager.Instance.SetSwitchGUIEnable(UIManager.eGUIType.OLDGUI, true);
		}
		// timeElapsed is in milliseconds, and the factor 0.001 turns it into seconds for the
		// three-second gate in onTap_1.
		mStateTime += timeElapsed * 0.001f;
		if( mStartAniState == 0 )
		{
			mOpenAni.ToNext( timeElapsed );
			// When the opening ends, the reward page starts and the timer restarts.
			if( mOpenAni.IsEnd() )
			{
				mStartAniState = 1;
				mStateTime = 0;
			}
		}
		else if( mStartAniState == 1 || mStartAniState == 2 )
		{
			mAni.ToNext( timeElapsed );
		}
		else
		{
			// The closing animation advances at double speed; when it ends, AniEnd destroys the
			// popup and applies the rewards.
			mCloseAni.ToNext( timeElapsed * 2 );
			if( mCloseAni.IsEnd() )
			{
				AniEnd();
			}
		}

		mForBlink += timeElapsed;
		if (mForBlink > 1000) { mForBlink -= 1000; }            
	}

	/// <summary>
	/// Taps drive the page flow, and every tap is consumed by returning true.
	/// </summary>
	public override bool onTap_1(Vector2 position)
	{
		if( mStartAniState == 1 )
		{
			// Levels matching either VIP experience level get a second page; all others go
			// straight to closing. For VIP members both fields are 0, so any level above 0 closes
			// here.
			if (mLevel == m_nVIPExperimenceGetLevel || mLevel == m_nVIPExperimenceLoseLevel)
			{
				mStartAniState = 2;
				mStateTime = 0;
				// Only the lose level gets OK and cancel buttons. The cancel button stays disabled
				// for three seconds, matching the gate below, and then taps this control through
				// onTap_1.
				if (mLevel == m_nVIPExperimenceLoseLevel)
				{
					new UI_MessageBoxSmallBtn(this, LocalizedMgr.Instance.GetLocalText("SOURCECODE_892"), "font30", Color.white, TextureMgr.AlignOPT.CENTER_MID, -105f, 82f, ConstEHeader.EHTYPE.EH_UI_LEVELUP_BTNOK);
					new UI_LevelUpBoxCancelButton(this, LocalizedMgr.Instance.GetLocalText("SOURCECODE_129"), "font30", Color.white, TextureMgr.AlignOPT.CENTER_MID, 105f, 82f, ConstEHeader.EHTYPE.EH_UI_MESSAGEBOX_SMALL_CANCEL);
				}
			}
			else
			{
				mStartAniState = 3;
				mStateTime = 0;
				return true;
			}
		}
		else if( mStartAniState == 2 && mStateTime > 3 )
		{
			mStartAniState = 3;
			mStateTime = 0;
		}
		return true;
	}


	/// <summary>
	/// 어빌리티 포인트와 스탯의 적용 
	/// </summary>
	public void LevelUpDataApply()
	{
		// Adds the row's gains to the player's stored info, fills ability slots in P, C, I, S
		// order, unlike the P, I, C, S label order in Draw. Values are cast to ushort and short
		// before adding.
		RoomManager.Instance.MyPlayer.m_MyInfo.abtPoint += (ushort)this.mLevelData.abtPoint;
		RoomManager.Instance.MyPlayer.m_MyInfo.ability[0] += (short)this.mLevelData.stat_p;
		RoomManager.Instance.MyPlayer.m_MyInfo.ability[1] += (short)this.mLevelData.stat_c;
		RoomManager.Instance.MyPlayer.m_MyInfo.ability[2] += (short)this.mLevelData.stat_i;
		RoomManager.Instance.MyPlayer.m_MyInfo.ability[3] += (short)this.mLevelData.stat_s;
	}

	public override void onDestroy ()
	{
		// A level-up shop opens only if this level has shop data, SaveManager allows it, and the
		// item is not already in the inventory. The same warning is logged when any of the three
		// checks fails, not only the inventory one.
		LevelUpShopData levelUpShopData = LevelUpShopManager.Instance.GetLevelUpShopData (mLevel);
		if (levelUpShopData != null && Singleton<SaveManager>.Instance.IsPossibleLevelUpShop(mLevel) == true && false == levelUpShopData.IsInvenContains())
		{
			new UI_LevelUpShopBG (levelUpShopData);
		}
		else
		{
			LogManager.Instance.LogUnityWarning("InvenContain Item");
		}
	}

	/// <summary>
	/// Destroys the popup, applies the stat gains, then either calls CLevelData.EndPopup directly
	/// or hands it to the review popup.
	/// </summary>
	void AniEnd()
	{
		Destroy( false );

		this.LevelUpDataApply();

		if( Singleton<ReviewManager>.Instance.CheckLevel(RoomManager.Instance.MyPlayer.m_MyInfo.level) == true )
		{
			// A missing ReviewPopup key reads as 0, so the review popup is shown until a non-zero
			// value is stored.
			if( PlayerPrefs.GetInt("ReviewPopup", 0) == 0 )
			{
                Singleton<LogMgrEX>.Instance.AddLog(string.Format("ReviewPopup count : {0}", PlayerPrefs.GetInt("ReviewPopup")), "Review");

                Singleton<ReviewManager>.Instance.Init();
				// EndPopup is passed to the review popup as a method rather than called here.
				new UI_ReviewPopup( GuiManager.Instance.Canvas, 
					Singleton<ReviewManager>.Instance.GetLevelMsg(RoomManager.Instance.MyPlayer.m_MyInfo.level), 
					Singleton<CLevelData>.Instance.EndPopup, 
					UI_ReviewPopup.POPUP_TYPE.REVIEW);
			}
			else
			{
                if( PlayerPrefs.HasKey("ReviewPopup") == true )
                {
                    Singleton<LogMgrEX>.Instance.AddLog("Has ReviewPopup Key!!", "Review");
                }
                else
                {
                    Singleton<LogMgrEX>.Instance.AddLog(string.Format("ReviewPopup count : {0}", PlayerPrefs.GetInt("ReviewPopup")), "Review");
                }

                Singleton<CLevelData>.Instance.EndPopup();
			}
		}
		else
		{
			Singleton<CLevelData>.Instance.EndPopup();
		}
	}
}

/// <summary>
/// Cancel button for the VIP lose-level page. It starts disabled, enables itself after three
/// seconds, and forwards clicks to its parent as a tap.
/// </summary>
public class UI_LevelUpBoxCancelButton : UI_MessageBoxSmallBtn
{
    private float m_fTime = 0.0f;

    #region Public Method
    public UI_LevelUpBoxCancelButton(GuiControl parent, string btnText, string fontName, Color color, TextureMgr.AlignOPT alignOpt, float marginx, float marginy, ConstEHeader.EHTYPE eType = ConstEHeader.EHTYPE.EH_UI_MESSAGEBOX_SMALL_CANCEL) :
        base(parent, btnText, fontName, color, alignOpt, marginx, marginy, eType)
    {
        mEnable = false;
    }

    public override void Update(int timeElapsed)
    {
        base.Update(timeElapsed);
        // Counts seconds since creation; it runs roughly in step with UI_LevelUp's mStateTime,
        // which was reset in the same tap that created this button.
        m_fTime += timeElapsed*0.001f;
        if(m_fTime > 3)
        {
            mEnable = true;
        }
    }

    #endregion

    #region Private & Protected Method
    public override void ClickAction()
    {
        // Sends a zero-position tap to the parent; in UI_LevelUp's state 2, after three seconds,
        // this starts the closing animation.
        mParentControl.onTap_1(Vector2.zero);
    }
    #endregion
}

#region EUN_2500_hub_join_induction
/// <summary>
/// Guest prompt whose OK and cancel buttons both confirm and close it. From construction until
/// destruction it is the manager's HubJoinMsgBox.
/// </summary>
public class UI_LevelUpGuestMessageBox : UI_PopupMessageBox
{
    private bool _bDeviceSave;
    private ConstEHeader.EHTYPE _eTypeOK;

    public UI_LevelUpGuestMessageBox(string strMsg, bool bDeviceSave, ConstEHeader.EHTYPE eTypeOK) : base(strMsg)
    {
        this._bDeviceSave = bDeviceSave;
        this._eTypeOK = eTypeOK;

        Singleton<HubJoinInductionManager>.Instance.HubJoinMsgBox = this;
    }

    public override void onDestroy()
    {
        // Destruction clears the manager's reference, confirms, and then calls
        // PopUpQueMgr.Dequeue.
        base.onDestroy();
        Singleton<HubJoinInductionManager>.Instance.HubJoinMsgBox = null;         
        Confirm();
        Singleton<PopUpQueMgr>.Instance.Dequeue();
    }

    public override bool OnKeyEvent(KeyEvent e)
    {
        // Releasing the back key or gamepad button 0 confirms and closes, consuming the event;
        // other keys return false.
        if( (e.keyType == KeyEventType.BackKey_Up || e.keyType == KeyEventType.GamepadButton0_Up))
        {
            Confirm();
            Destroy( false );
            return true;
        }
        return false;
    }

    public override void Excute()
    {
        base.Excute();

        float xPos = 105f;
        float yPos = 97f;

        // Only the OK text depends on _bDeviceSave. Both OK variants send _eTypeOK and sit at x
        // -105 opposite the cancel button at x 105, both at y 97.
        if(_bDeviceSave)
        {
            new UI_MoveHubJoinBtn(this, LocalizedMgr.Instance.GetLocalText("SOURCECODE_345"), "font30", Color.white, TextureMgr.AlignOPT.CENTER_MID, -xPos, yPos, _eTypeOK);
        }
        else
        {
            new UI_MoveHubJoinBtn(this, LocalizedMgr.Instance.GetLocalText("SOURCECODE_346"), "font30", Color.white, TextureMgr.AlignOPT.CENTER_MID, -xPos, yPos, _eTypeOK);
        }

        new UI_HubJoinCancelBtn(this, LocalizedMgr.Instance.GetLocalText("SOURCECODE_129"), "font30", Color.white, TextureMgr.AlignOPT.CENTER_MID, xPos, yPos);
    }
    
}

public class UI_HubJoinCancelBtn : UI_MessageBoxSmallBtn
{
    public UI_HubJoinCancelBtn(GuiControl parent, string btnText, string fontName, Color color, TextureMgr.AlignOPT alignOpt, float marginx, float marginy, ConstEHeader.EHTYPE eType = ConstEHeader.EHTYPE.EH_UI_MESSAGEBOX_SMALL_CANCEL) 
        : base(parent, btnText, fontName, color, alignOpt, marginx, marginy, eType)
    {

    }

    /// <summary>
    /// The parent must be a UI_LevelUpGuestMessageBox, because the as-cast result is dereferenced
    /// directly. The base click runs first, then the box is confirmed and destroyed.
    /// </summary>
    public override void ClickAction()
    {
        base.ClickAction();
        (mParentControl as UI_LevelUpGuestMessageBox).Confirm();
        mParentControl.Destroy(false);
    }
}

/// <summary>
/// OK button for the guest prompt. It takes the same confirm-and-close path as cancel, after
/// switching tutorial mode off.
/// </summary>
public class UI_MoveHubJoinBtn : UI_HubJoinCancelBtn
{
    public UI_MoveHubJoinBtn(GuiControl parent, string btnText, string fontName, Color color, TextureMgr.AlignOPT alignOpt, float marginx, float marginy, ConstEHeader.EHTYPE eType = ConstEHeader.EHTYPE.EH_UI_MESSAGEBOX_SMALL_CANCEL)
        : base(parent, btnText, fontName, color, alignOpt, marginx, marginy, eType)
    {

    }

    public override void ClickAction()
    {
        // Tutorial mode is cleared first, so it is already off when Confirm runs and the parent is
        // destroyed.
        TutorialManager.Instance.SetTutorialModeOn = false;
        base.ClickAction();
    }
}
#endregion
