/*
 * Start button of the play shop. The constructor works out the cost shown on the button from the
 * previous shop state and the last game mode. Single play uses the stored tournament; mode 7 uses
 * a fixed one-vs-one rule; mode 8 uses the selected PVP round fee with a ticket badge. On click,
 * it starts a single game or enters the multi match for the mode, then destroys the shop root.
 * Draw shows either the number or a localized text when nothing is charged.
 */
using System;
using gs;
using UnityEngine;
using NetMessage;

public class UI_PlayShop2Start : Gui2ImgBtn
{
	private TexInfo _texHeartBG;

	private int _nNeedHeart;

	public UI_PlayShop2Start(GuiControl parent, TextureMgr.AlignOPT alignOpt, float marginx, float marginy) : base(parent, "ios_btn_main_ranking_gamemode_normal", "ios_btn_main_ranking_gamemode_click", alignOpt, marginx, marginy, ConstEHeader.EHTYPE.EM_BTN_COMMON_1, 1f)
	{
		Tournament tournament = null;
		if (Singleton<PlayShopMgr>.Instance.PrePlayShopState == PlayShopMgr.ePLAYSHOP_STATE.SINGLE)
		{
			tournament = Singleton<DivisionManager>.Instance.GetTournament(Singleton<PlayShopMgr>.Instance.PreTournamentIndex);
			if (tournament != null)
			{
				// Cost comes from the tournament's hole count, game type and mode. If the
				// tournament is not found, the cost stays 0.
				_nNeedHeart = Singleton<GameModeInfoManager>.Instance.GetNeedHeart(tournament.m_byHoleCount, tournament.m_eGameType, tournament.m_eGameMode);
			}
		}
		else if (LobbyActionMgr.Instance.mLastPlayGameMode == 7)
		{
			// Mode 7 is always priced as a three-hole one-vs-one game.
			_nNeedHeart = Singleton<GameModeInfoManager>.Instance.GetNeedHeart(3, gs.Tournament.GAME_TYPE.ONE_VS_ONE, eGAME_MODE_.ONE_VS_ONE);
		}
		// This check is separate from the chain above, so mode 8 replaces any cost set there with
		// the round fee.
		if (LobbyActionMgr.Instance.mLastPlayGameMode == 8)
		{
			_texHeartBG = TaiManager.Instance.GetInfo("ios_img_tournament_start_ticket");
			_nNeedHeart = Singleton<PVPTournamentMgr>.Instance.SelectedRound.Fee;
		}
		else
		{
			_texHeartBG = TaiManager.Instance.GetInfo("ios_img_main_ranking_gamemode_hearteventbg");
		}
	}

	public override void ClickAction()
	{
		if (Singleton<PlayShopMgr>.Instance.PrePlayShopState == PlayShopMgr.ePLAYSHOP_STATE.SINGLE)
		{
			Tournament tournament = Singleton<DivisionManager>.Instance.GetTournament(Singleton<PlayShopMgr>.Instance.PreTournamentIndex);
			// Sends the tournament index together with the round index chosen in the lobby.
			Singleton<CNetwork>.Instance.GAME_REQ_SINGLE_GAME_START(Singleton<PlayShopMgr>.Instance.PreTournamentIndex, LobbyActionMgr.Instance.SelectRoundIndex);
		}
		else if (Singleton<PlayShopMgr>.Instance.PrePlayShopState == PlayShopMgr.ePLAYSHOP_STATE.MULTI)
		{
			switch (LobbyActionMgr.Instance.mLastPlayGameMode)
			{
			case 2:
				// Mode 2 is logged as an error here, and no request is sent.
				Singleton<LogManager>.Instance.LogError(" 'Tour' is only for Single GameMode.");
				break;
			case 3:
				CPlayerManager.EnterWorldRankMulti();
				break;
			case 4:
				Singleton<CNetwork>.Instance.GAME_REQ_FRIENDLY_MATCH_LOBBY_ENTER();
				break;
			case 7:
				CPlayerManager.EnterOneToOneMatch();
				break;
			case 8:
				CPlayerManager.EnterPVPTournamentMatch();
				break;
			// Modes not listed here send nothing, but the shop is still closed below.
			case 10:
				Singleton<CNetwork>.Instance.GAME_REQ_CUSTOM_MATCH_LOBBY_ENTER();
				break;
			}
		}
		if (Singleton<PlayShopMgr>.Instance.PlayShop2Root != null)
		{
			// The shop root is destroyed after the request is sent, whatever the mode.
			Singleton<PlayShopMgr>.Instance.PlayShop2Root.Destroy(false);
		}
		Singleton<PlayShopMgr>.Instance.bStartSingleGame = false;
		base.ClickAction();
	}

	public override void Draw(Material mat)
	{
		float scale = TextureMgr.Instance.SCALE;
		base.Draw(mat);
		TextureMgr.Instance.DrawFont("font30", mRect.x + mRect.width / 2f, mRect.y + mRect.height / 2f - 15f * scale, Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_404", false), Color.black, TextureMgr.AlignOPT.CENTER_MID, 0, 0.9f, true, -1, true, false, eLANGUAGE_CODE.LANGUAGE_CODE_NUM);
		TextureMgr.Instance.DrawInfo(_texHeartBG, new Vector2(mRect.x + mRect.width / 2f, mRect.y + mRect.height / 2f + 15f * scale), new Vector2(1f, 1f), Color.white, TextureMgr.AlignOPT.CENTER_MID);
		// Mode 8 ignores the no-heart buff. Only a fee of 0 shows the text instead of the number.
		if (LobbyActionMgr.Instance.mLastPlayGameMode == 8)
		{
			if (_nNeedHeart == 0)
			{
				TextureMgr.Instance.DrawFont("font20_Main", mRect.x + mRect.width / 2f + 10f * scale, mRect.y + mRect.height / 2f + 15f * scale, Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_666", false), Color.white, TextureMgr.AlignOPT.CENTER_MID, 2, 1.1f, true, -1, true, false, eLANGUAGE_CODE.LANGUAGE_CODE_NUM);
			}
			else
			{
				TextureMgr.Instance.DrawFont("font20_Main", mRect.x + mRect.width / 2f + 10f * scale, mRect.y + mRect.height / 2f + 15f * scale, _nNeedHeart.ToString(), Color.white, TextureMgr.AlignOPT.CENTER_MID, 2, 1.1f, true, -1, true, false, eLANGUAGE_CODE.LANGUAGE_CODE_NUM);
			}
		}
		else if (Singleton<EtcBuffMgr>.Instance.HasNoHeartBuff() || _nNeedHeart == 0)
		{
			TextureMgr.Instance.DrawFont("font20_Main", mRect.x + mRect.width / 2f + 10f * scale, mRect.y + mRect.height / 2f + 15f * scale, Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_666", false), Color.white, TextureMgr.AlignOPT.CENTER_MID, 2, 1.1f, true, -1, true, false, eLANGUAGE_CODE.LANGUAGE_CODE_NUM);
		}
		else
		{
			TextureMgr.Instance.DrawFont("font20_Main", mRect.x + mRect.width / 2f + 10f * scale, mRect.y + mRect.height / 2f + 15f * scale, _nNeedHeart.ToString(), Color.white, TextureMgr.AlignOPT.CENTER_MID, 2, 1.1f, true, -1, true, false, eLANGUAGE_CODE.LANGUAGE_CODE_NUM);
		}
	}
}
