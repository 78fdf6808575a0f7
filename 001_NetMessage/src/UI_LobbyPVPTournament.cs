/*
 * Runs the tournament PVP lobby screen. The constructor registers it with PVPLobbyManager, builds
 * the top menu with back and game-mode buttons, and adds a hidden countdown start button. Update
 * first checks the current tournament's open window; when that has closed, it shows one time-over
 * message and skips the rest for that frame. Otherwise Update shows the start button and hides
 * both navigation buttons whenever two or more players are present. Draw adds the tournament title
 * background, round name and versus background over the base lobby.
 */
using UnityEngine;
using System;

public class UI_LobbyPVPTournament : UI_LobbyPVPBase
{
    UI_LobbyPVPStartGameBtn mStartBtn;
    UI_GoToTheSelectGameMode mGameModeBtn;
    bool m_bUsePreventAbusing;

    TexInfo m_imgTournamentTitleBG;
    UI_MainMenuTopBackBtn mHomeBtn;
    bool bTimeOver;

    public UI_LobbyPVPTournament(GuiControl parent)
        : base(parent)
    {
        Singleton<LogManager>.Instance.LogUnity("UI_LobbyPVP");

        Singleton<PVPLobbyManager>.Instance.m_LobbyUI = this;

        // 메뉴
        UI_PVPTournamentLobbyTop MenuTop = new UI_PVPTournamentLobbyTop(this, UI_PVPTournamentMainMenuTopBtnSet.eTap.MAX);
        // Both navigation buttons live in the top menu and are found by type so that Update can
        // toggle them by player count.
        mGameModeBtn = MenuTop.FindControl<UI_GoToTheSelectGameMode>();
        mHomeBtn = MenuTop.FindControl<UI_MainMenuTopBackBtn>();

        mPlayerBtn.mDrawPVPRecord = false;

        mStartBtn = new UI_LobbyPVPStartGameBtn(this, TextureMgr.AlignOPT.CENTER_BOT, Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_148", false),
            "font30", Color.black, Color.white, 0f, 8f, ConstEHeader.EHTYPE.UI_BT_Start);
        mStartBtn.Hide();

        Singleton<PVPLobbyManager>.Instance.isShowVS = true;

        // 토너먼트 정보
        m_imgTournamentTitleBG = TaiManager.Instance.GetInfo("ios_img_tournament_start_info");

		//emotion
		EmotionPosInfo lPosInfo = Singleton<EmotionMgr>.Instance.GetEmotionInfo(EmotionPosInfo.EMTION_STATE.eMULTI_PVP_LOBBY);
		if (lPosInfo != null)
		{
			Singleton<EmotionUIMgr>.Instance.CreateEmotion2Bg(lPosInfo);
		}

        bTimeOver = false;
    }

    public override void OnShow()
    {
        base.OnShow();
    }

    public override void OnEnterRival(NetPlayerBase kPlayer)
    {
        base.OnEnterRival(kPlayer);
    }

    public override void OnLeaveRival()
    {
        base.OnLeaveRival();
    }

    public override bool OnKeyEvent(KeyEvent e)
    {
        // A release of Back or gamepad button 0 is always consumed. It raises the back event only
        // while the home button is visible, so leaving is blocked once two players are present.
        if (e.keyType == KeyEventType.BackKey_Up || e.keyType == KeyEventType.GamepadButton0_Up)
        {
            if (mHomeBtn != null && mHomeBtn.IsShow())
            {
                CSceneMgr.Instance.UIEvent(ConstEHeader.EHTYPE.UI_BT_Back, string.Empty);
            }

            return true;
        }

        return false;
    }

    public override void Draw(Material mat)
    {
        base.Draw(mat);

        // The background is offset 103 scaled units from the vertical centre and the round name
        // 118, placing the text 15 units further along y than the image's centre.
        TextureMgr.Instance.DrawInfo(m_imgTournamentTitleBG, mRect.x + (mRect.width * 0.5f), mRect.y + (mRect.height / 2) + (103f * TextureMgr.Instance.SCALE), TextureMgr.AlignOPT.CENTER_MID);

            TextureMgr.Instance.DrawFont("font20", mRect.x + (mRect.width * 0.5f), mRect.y + (mRect.height / 2) + (118f * TextureMgr.Instance.SCALE),
            Singleton<LocalizedMgr>.Instance.GetLocalText(Singleton<PVPTournamentMgr>.Instance.SelectedRound.m_strName), Color.white, TextureMgr.AlignOPT.CENTER_MID, 0, 1.2f, true);

        TextureMgr.Instance.DrawInfo(mVSBG, mRect.x + (mRect.width * 0.5f), mRect.y + mRect.height - (20f * TextureMgr.Instance.SCALE), TextureMgr.AlignOPT.CENTER_BOT);
    }

    public override void Update(int timeElapsed)
    {
        base.Update(timeElapsed);

        // bTimeOver limits the message to one showing. The arguments are open and close times as
        // minutes since midnight, so 21:30 passes 1290.
        if (Singleton<PVPTournamentMgr>.Instance.CurrentTournament.CheckOpenTime() == false && bTimeOver == false)
        {
            new UI_MessageBoxOK(String.Format(Singleton<LocalizedMgr>.Instance.GetLocalText("Tournament_Timeover_Info"), Singleton<PVPTournamentMgr>.Instance.CurrentTournament.m_OpenTime.TimeOfDay.TotalMinutes, Singleton<PVPTournamentMgr>.Instance.CurrentTournament.m_CloseTime.TimeOfDay.TotalMinutes));
            bTimeOver = true;
            return;
        }

        if (mStartBtn != null)
        {
            if (Singleton<RoomManager>.Instance.GetPlayerCount() >= 2)
            {
                mStartBtn.Show();
            }
            else
            {
                mStartBtn.Hide();
            }
        }

        if (mHomeBtn != null)
        {
            if (Singleton<RoomManager>.Instance.GetPlayerCount() >= 2)
            {
                mHomeBtn.Hide();
                mGameModeBtn.Hide();
            }
            else
            {
                mHomeBtn.Show();
                mGameModeBtn.Show();
            }
        }
    }
}
