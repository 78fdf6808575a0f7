/*
 * Shows one pending guild join request as a row with avatar frame, grade and level badge, national
 * flag and nickname, plus approve and reject buttons for the guild master. The constructor sizes
 * the row from its background texture, then caches the textures and name that Draw paints each
 * frame. Button presses return through RunEvent as an enum name, which sends the matching network
 * request and removes the row. Tapping the row asks for the applicant's profile.
 */
using UnityEngine;
using NetMessage;
using System;

public class UI_GuildMasterJoinRequestItem : GuiControl
{

	/// <summary>
	/// Each name is given to its button as the event string and parsed back in RunEvent, so both
	/// sides rely on the same text; MAX is never given to a button.
	/// </summary>
	private enum eBtnArgs
	{
		Agree,
		Cancel,
		MAX,
	};

	/// <summary>
	/// 背景
	/// </summary>
	protected TexInfo mBG;

	/// <summary>
	/// ギルドマーク
	/// </summary>
	protected TexInfo mGuildMark;

	/// <summary>
	/// ボタン一覧
	/// </summary>
	private Gui2ImgBtn[] mBtns = new Gui2ImgBtn[2];

	/// <summary>
	/// 名前
	/// </summary>
	private string mNickName = string.Empty;

	/// <summary>
	/// メンバー情報
	/// </summary>
	private GuildMemberListData mMemberInfo;

	/// <summary>
	/// アバター
	/// </summary>
	private TexInfo mTexAvatar;

	/// <summary>
	/// アバターのデフォ
	/// </summary>
	private TexInfo mTexAvatarDefault;

	/// <summary>
	/// 国
	/// </summary>
	private TexInfo mTexNational;


	/// <summary>
	/// アイテム
	/// </summary>
	/// <param name="parent">Parent.</param>
	/// <param name="alignOpt">Align opt.</param>
	/// <param name="marginx">Marginx.</param>
	/// <param name="marginy">Marginy.</param>
	public UI_GuildMasterJoinRequestItem(GuiControl parent, TextureMgr.AlignOPT alignOpt, float marginx, float marginy, GuildMemberListData memberinfo)
	{
		mBG = TaiManager.Instance.GetInfo("ios_guild_choice_bar");

		// The background texture's width and height set the row's size inside the parent.
		var rect = TextureMgr.AdjRect(parent, alignOpt, marginx, marginy, mBG.Width, mBG.Height);

		// Init runs before SetButton because the buttons are created with this row as their
		// parent.
		Init(parent, rect);

		// メンバー情報
		mMemberInfo = memberinfo;

		// アバター
		mTexAvatarDefault = TaiManager.Instance.GetInfo("ios_img_myinfo_photo");
		mTexAvatar = HUB2.GetUserInfoFromWWW(mMemberInfo.m_nHubUniqueId);

		// 国
		mTexNational = Singleton<GuildManager>.Instance.GetNational(mMemberInfo.m_nHubUniqueId);

		// 名前
		mNickName = CUtilPlugin.Instance.MakeString(mMemberInfo.m_strLoginId);

		// ボタン
		SetButton();
	}

	/// <summary>
	/// ボタン
	/// </summary>
	protected virtual void SetButton()
	{
		// Both buttons are centred vertically, offset 185 and 359 from the centre anchor.
		mBtns[(int)eBtnArgs.Agree] = new Gui2ImgBtn2(this, "ios_guild_record_btn_off", "ios_guild_record_btn_off", 
			TextureMgr.AlignOPT.CENTER_MID, 185f, 0, eBtnArgs.Agree.ToString(), Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_975"),
			Color.black, 0.83f, "font20");
		mBtns[(int)eBtnArgs.Cancel] = new Gui2ImgBtn2(this, "ios_guild_record_btn_on", "ios_guild_record_btn_on", 
			TextureMgr.AlignOPT.CENTER_MID, 359f, 0, eBtnArgs.Cancel.ToString(), Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_974"),
			Color.black, 0.83f, "font20");
	}

	/// <summary>
	/// 描画
	/// </summary>
	/// <param name="mat">Mat.</param>
	public override void Draw(Material mat)
	{
		// 背景
		TextureMgr.Instance.DrawInfo(
			mBG,
			mRect.x,
			mRect.y,
			TextureMgr.AlignOPT.LEFT_TOP);

		// Draw positions are offsets from the row rect multiplied by SCALE; here the avatar frame
		// is drawn at 57% size, centred 220 units from the left edge.
		TextureMgr.Instance.DrawInfo(
			mTexAvatarDefault,
			new Vector2(mRect.x + 220f * SCALE, mRect.center.y),
			new Vector2(0.57f, 0.57f),
			Color.white,
			TextureMgr.AlignOPT.CENTER_MID);

		TextureMgr.Instance.DrawFont("font20",
		                             mRect.center.x + -377f * SCALE,
		                             mRect.center.y,
		                             Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_1536", true),
		                             Color.white,
		                             TextureMgr.AlignOPT.CENTER_MID, 0,1f, true, -1, true, false, NetMessage.eLANGUAGE_CODE.ENGLISH);

		// The grade byte is cast to eCHAR_GRADE to pick the badge art; the level text is drawn at
		// the same point so it sits on the badge.
		TexInfo tBGInfo = TextureMgr.Instance.GetGradeRankingBG((eCHAR_GRADE)mMemberInfo.m_btGrade);

		TextureMgr.Instance.DrawInfo(
			tBGInfo,
			new Vector2(mRect.x + 197f * SCALE, mRect.center.y + 14f * SCALE),
			new Vector2(1.0f,1.0f),
			Color.white,
			TextureMgr.AlignOPT.CENTER_MID);

		TextureMgr.Instance.DrawFont("font20OutLine",
		                             mRect.x + 197f * SCALE,
		                             mRect.center.y + 14f * SCALE,
		                             mMemberInfo.m_btLevel.ToString(),
		                             gs.gsColor.Orange,
		                             TextureMgr.AlignOPT.CENTER_MID, 0, 1f, true, -1, true, false, NetMessage.eLANGUAGE_CODE.ENGLISH);

		TextureMgr.Instance.DrawInfo(
			mTexNational,
			new Vector2(mRect.x + 272f * SCALE, mRect.center.y),
			new Vector2(0.47f, 0.47f),
			Color.white,
			TextureMgr.AlignOPT.CENTER_MID);

		// Left-aligned from x + 300, just right of the flag centred at x + 272.
		TextureMgr.Instance.DrawFont("font20", mRect.x + 300f * SCALE , mRect.center.y, mNickName,
		                             Color.white, TextureMgr.AlignOPT.LEFT_MID, 0, 1f, true, -1, true, false, NetMessage.eLANGUAGE_CODE.ENGLISH);

		// Called after the row art, so whatever the base class draws lands on top.
		base.Draw(mat);
	}

	/// <summary>
	/// イベントを実行
	/// </summary>
	/// <param name="sender">Sender.</param>
	/// <param name="args">Arguments.</param>
	protected override void RunEvent(GuiControl sender, string args)
	{
		// Enum.Parse throws for a string that is not an eBtnArgs name, so args must come from the
		// buttons made in SetButton.
		switch (( eBtnArgs )System.Enum.Parse(typeof(eBtnArgs), args))
		{
		case eBtnArgs.Agree:
			// 承認する
			Singleton<CNetwork>.Instance.GAME_REQ_GUILD_JOIN_APPROVAL(Singleton<GuildManager>.Instance.guildInfo.guildUniqueId, mMemberInfo.m_nHubUniqueId);
			Destroy(false);
			break;

		// Rejecting sends a kick-out request with the current guild id and the applicant's hub id;
		// as with approval, the row then destroys itself.
		case eBtnArgs.Cancel:
			// 拒否する
			Singleton<CNetwork>.Instance.GAME_REQ_GUILD_KICKOUT(Singleton<GuildManager>.Instance.guildInfo.guildUniqueId, mMemberInfo.m_nHubUniqueId);
			Destroy(false);
			break;
		}
	}

	/// <summary>
	/// タップが１つ時の処理
	/// </summary>
	/// <param name="position">Position.</param>
	public override bool onTap_1(Vector2 position)
	{
		if (mMemberInfo != null)
		{
			// A member who is not yet a friend has no FriendData, so one is assembled from the
			// member record with an empty rank entry; a known friend is requested by hub id alone.
			if (Singleton<FriendManager>.Instance.GetMyFriend(mMemberInfo.m_nHubUniqueId) == null)
			{
				FriendData myFriend = new FriendData();
				myFriend.uid = mMemberInfo.m_nHubUniqueId;
				myFriend.strUserNick = new string(mMemberInfo.m_strLoginId);
				myFriend.strNatinalCode = Singleton<GuildManager>.Instance.GetNationalString(mMemberInfo.m_nHubUniqueId);
				myFriend.nUserLevel = mMemberInfo.m_btLevel;
				myFriend.eGrade = (eCHAR_GRADE)mMemberInfo.m_btGrade;
				myFriend.rankInfo = new FriendRankData();
		        Singleton<FriendsInfoManager>.Instance.RequestFriendInfo(myFriend);
			}
			else
			{	
				Singleton<FriendsInfoManager>.Instance.RequestFriendInfo(mMemberInfo.m_nHubUniqueId);
			}			
		}

		// The tap is always passed on, and the base handler's result is returned.
		return base.onTap_1(position);
	}

}
