/*
 * One player's seat in the gamble lobby. It draws the photo, ready mark, ping, flag and name, and
 * highlights the local player's name. Clicking a seat shows that player's avatar and fills the
 * bottom bar with their details. It then clears Clicked on every sibling seat and marks itself, so
 * only one seat is selected at a time. m_bNeedToSetCharacter limits avatar rebuilds to clicks on a
 * seat that was not already selected. The local player's seat selects itself on creation.
 */
using System;
using UnityEngine;
using DG.Tweening;
using NetMessage;
using Mathf = UnityEngine.Mathf;
using Vector2 = UnityEngine.Vector2;

public class UI_LobbyGambleUserBtn : UI_LobbyBaseBtn
{
    /// <summary>
    /// Avatar data built in ClickAction for players other than the local one.
    /// </summary>
    protected int playertype;
    protected int equippedclubtype;
    protected int[] equippedfashionmeshs;
    protected int[] equippedfashiontextures;
    protected int[] basebody;
    /// <summary>
    /// Gates the avatar rebuild in ClickAction. It is set while the seat is unselected and cleared
    /// on click, so clicking an already selected seat does not rebuild the avatar.
    /// </summary>
    private bool m_bNeedToSetCharacter;

	private TexInfo m_imgReady = TaiManager.Instance.GetInfo( "ios_gamble_wait_ready" ); 

    public UI_LobbyGambleUserBtn(GuiControl parent, TextureMgr.AlignOPT alignOpt, float marginx, float marginy, ConstEHeader.EHTYPE eType,
                                    int nIndex, string name, int level, int grade, ushort uniqueid, long hubid, string natinalcode, JOIN_INFO kInfo)
        : base(parent, "ios_gamble_wait_list_01", "ios_gamble_wait_list01_on", alignOpt, marginx, marginy, eType, nIndex, name, level, grade, uniqueid, hubid, natinalcode, kInfo)
    {
        mReadyTex = TaiManager.Instance.GetInfo("ios_gamble_wait_list_01");

        // Local player's seat: it is selected immediately, which also shows that player's avatar.
        if (Singleton<RoomManager>.Instance.MyPlayer.m_JoinInfo.hubUniqueId == hubid)
        {
            m_bNeedToSetCharacter = true;

            //체크 버튼을 만들고, 하지만 중복턴을 막기위해서
            ClickAction();
            mClicked = true;
        }

        //마스터룸에 있는 애들은 무조건 레디해준다.
        if (mJoinInfo.roomMaster == 0)
        {
            // Draw then shows the ready mark on every non-master seat.
            mJoinInfo.ready = 1;
        }

        // The name is shortened to fit 170 scaled units in font20_Main.
        mPrintName = CUtil.Instance.StringReduece("font20_Main", name, 170 * TextureMgr.Instance.SCALE, TextureMgr.AlignOPT.LEFT_BOT, 0, 1.5f);
    }

    public override void Update(int timeElapsed)
    {
        // One-shot: an emotion receiver is attached to this seat, then the flag is cleared.
        if (mCreateEmotion == true)
        {
            Singleton<EmotionMgr>.Instance.AddRecvEmotion(this, mUniqueId, -1, -100, -10, UI_EmotionRecvBtn.eEMORION_DIR.RIGHT, TextureMgr.AlignOPT.LEFT_TOP, 1.0f);
            mCreateEmotion = false;
        }

		// Any unselected seat re-arms the rebuild for its next click.
		if ( mClicked == false ) {
			m_bNeedToSetCharacter = true;
		}

        base.Update(timeElapsed);
    }

    public override void Draw(Material mat)
    {
        base.Draw(mat);

        bool master = false;
        if (mJoinInfo != null && mJoinInfo.roomMaster == 1)
            master = true;

        bool ready = false;
        if (mJoinInfo != null && mJoinInfo.ready == 1)
            ready = true;

        string natinalcode = mNationCode;
        // The nation code prefers the player's current value in RoomManager and falls back to the
        // one given at creation.
        NetPlayerBase tmpPlayer = Singleton<RoomManager>.Instance.GetPlayerByUniqueId(mJoinInfo.uniqueId);
        if (tmpPlayer != null)
        {
            natinalcode = tmpPlayer.m_strNatinalCode;
        }

        TextureMgr.Instance.DrawInfo(mPhotoBGTex, new Vector2(mRect.x + 42 * GuiControl.SCALE, mRect.y + 40 * GuiControl.SCALE),
                                        new Vector2(1.0f, 1.0f), Color.white, TextureMgr.AlignOPT.CENTER_MID);

        // The frame is drawn only when a photo exists; the photo itself is drawn regardless.
        if (mPhotoTex != null)
        {
            TextureMgr.Instance.DrawInfo(mPhotoFrameTex, new Vector2(mRect.x + 42 * GuiControl.SCALE, mRect.y + 40 * GuiControl.SCALE),
                                            new Vector2(0.5f, 0.5f), Color.white, TextureMgr.AlignOPT.CENTER_MID);
        }

        TextureMgr.Instance.DrawInfo(mPhotoTex, new Vector2(mRect.x + 42 * GuiControl.SCALE, mRect.y + 40 * GuiControl.SCALE),
                                        new Vector2(0.5f, 0.5f), Color.white, TextureMgr.AlignOPT.CENTER_MID);

        if (mJoinInfo != null && mJoinInfo.ready == 1)
        {
            TextureMgr.Instance.DrawInfo(m_imgReady, new Vector2(mRect.x + 151 * GuiControl.SCALE, mRect.y + 67 * GuiControl.SCALE), Vector2.one,
                                            Color.white, TextureMgr.AlignOPT.LEFT_BOT);
        }

        // The ping grade comes from the local network status, with no per-seat argument.
        DrawPingCheck(mRect.x + 78 * GuiControl.SCALE, mRect.y + 70 * GuiControl.SCALE, TextureMgr.AlignOPT.LEFT_BOT,
                        Singleton<NetworkStatusManager>.Instance.GetCurrentNetworkStatus().m_nGrade, 5.0f, 1.5f);

        TextureMgr.Instance.DrawInfo(TaiManager.Instance.GetCountryFlag(natinalcode), new Vector2(mRect.x + 17 * GuiControl.SCALE, mRect.y + 103 * GuiControl.SCALE),
                                        new Vector2(0.36f, 0.36f), Color.white, TextureMgr.AlignOPT.LEFT_BOT);

        TextureMgr.Instance.DrawFont("font20", mRect.x + 58 * GuiControl.SCALE, mRect.y + 103 * GuiControl.SCALE, mPrintName,
                                        ((mIsMyPlayer == true) ? new Color(0.9f, 1.0f, 0.0f, 1.0f) : Color.white), TextureMgr.AlignOPT.LEFT_BOT, 0, 0.9f, true, -1, true, false);
    }

    public override void ClickAction()
    {
		// Base click handling runs first, before any avatar rebuild.
		base.ClickAction();
        
		if ( m_bNeedToSetCharacter == true ) {
			
            m_bNeedToSetCharacter = false;

			NetPlayerBase tmpPlayer = Singleton<RoomManager>.Instance.GetPlayerByUniqueId(mJoinInfo.uniqueId);
			if ( tmpPlayer != null ) {

				// The bottom bar shows this seat's player.
				LobbyActionMgr.Instance.SetLobbyBottom(mName, tmpPlayer.m_strNatinalCode, mLevel, (eCHAR_GRADE)mGrade, mJoinInfo.hubUniqueId, mJoinInfo.iconId);

				//방장여부, 모델링세팅
				if ( mName == Singleton<RoomManager>.Instance.MyPlayer.LoginID ) {        // 내 닉네임일때
					Singleton<OutGameEntityManager>.Instance.ShowAvatar(); // 내 캐릭터를 세팅
					Singleton<OutGameEntityManager>.Instance.SetSkinColor(Singleton<RoomManager>.Instance.MyPlayer.m_MyInfo.faceSkin);
				}
				else 
				{
					// Other players' avatars are rebuilt from RoomManager's player data; baseBody
					// is widened to int for ShowAvatar.
					playertype = Singleton<CreateChar2Mgr>.Instance.GetCharacterTypeFromArray(mJoinInfo.charType);
					basebody = Array.ConvertAll(tmpPlayer.MakeBaseBody(), x => (int)x);
					equippedfashionmeshs = tmpPlayer.MakeEquipFashionIndex();
					equippedfashiontextures = tmpPlayer.MakeEquipFashionTextureIndex();
					equippedclubtype = tmpPlayer.MakeEquipClubIndex();

					// baseBody order here is 0 hair, 1 skin, 2 eye and 3 mouth; the skin value
					// feeds SetSkinColor below.
					Int16 charBody_hair = mJoinInfo.baseBody[0];
					Int16 charBody_eye = mJoinInfo.baseBody[2];
					Int16 charBody_mouth = mJoinInfo.baseBody[3];
					Int16 charBody_skin = mJoinInfo.baseBody[1];

					Singleton<OutGameEntityManager>.Instance.ShowAvatar(playertype, equippedfashionmeshs, equippedfashiontextures, basebody);
					Singleton<OutGameEntityManager>.Instance.SetSkinColor(charBody_skin);
				}

                // The rotation is reset after either avatar is shown.
                Singleton<OutGameEntityManager>.Instance.ResetRotationAvatar();
			}
        }

        UI_LobbyGamble th = this.mParentControl as UI_LobbyGamble;

        // Deselects every player seat under the same parent before marking this one; placeholders
        // fail the cast and are skipped.
        foreach (GuiControl _g in this.mParentControl.GetAllChildren())
        {
            UI_LobbyGambleUserBtn tmp = _g as UI_LobbyGambleUserBtn;

            if (tmp == null)
                continue;

            if (tmp.Clicked == true)
            {
                tmp.Clicked = false;
            }
        }
        Clicked = true;
    }
}
