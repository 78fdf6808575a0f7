/*
 * Shows the game-mode buttons with a background and slides them in one at a time. The constructor
 * picks the default mode, falling back to career when needed, and creates one button per active
 * mode. ModeBtnAction flips the open flag, and when opening it parks every button off the right
 * edge. Update then moves one button per step, at least 70 elapsed units apart. GetSelectedModeBtn
 * reads the same last-played index that the constructor settled.
 */
using UnityEngine;

public class UI_GameModePanel : GuiControl
{
	/// <summary>
	/// Index of the mode drawn as selected; it is compared with (int)info.m_mode and with each
	/// button's m_eGameMode.
	/// </summary>
	private int m_nLastPlayMode = 0;
	/// <summary>
	/// Indexed by the mode index passed to GetGameModeInfo(i); slots for missing or inactive modes
	/// stay null, and every loop skips them.
	/// </summary>
	private UI_SelectGameModeBtn[] m_gameModeBtn = new UI_SelectGameModeBtn[(int)GameModeInfo.eGAME_MODE_INFO._eMAX];
	private TexInfo m_backGround = null;

	private float[] m_moveDstPositionX = new float[(int)GameModeInfo.eGAME_MODE_INFO._eMAX];

	/// <summary>
	/// Next slot the slide-in animation will place; ModeBtnAction resets it to 0 when opening.
	/// </summary>
	private int m_nCntBtnMoveAniIndex = 0;
	private bool m_bOnClick = false;
	private bool m_bBtnMoveAni = false;

	private int sumTimeElapsed = 0;
	/// <summary>
	/// Count of created buttons; Update uses it to choose between the two row formulas.
	/// </summary>
	private int mBtnCount = 0;

	public UI_GameModePanel(
		GuiControl parent,  
		TextureMgr.AlignOPT alignOpt,
		float marginx,
		float marginy)
	{
		// 484x556 is the panel's base size, placed by alignOpt and the margins inside parent.
		OriginalInfo rtInfo = TextureMgr.AdjRect(parent, alignOpt, marginx, marginy, 484f, 556f);

		Init(parent, rtInfo);

		m_nLastPlayMode = LobbyActionMgr.Instance.mLastPlayGameMode;
		m_backGround = TaiManager.Instance.GetInfo("ios_img_main_ranking_gamemode_btnbg");

		string strNormal = "ios_btn_main_ranking_gamemode_select_normal";
		string strClick = "ios_btn_main_ranking_gamemode_select_click";
		string strSelect = "ios_btn_main_ranking_gamemode_select_select";
		
		// 마지막으로 플레이한 게임 모드가 기본 모드
		if (m_nLastPlayMode < (int)GameModeInfo.eGAME_MODE_INFO.eGAME_MODE_CAREER || m_nLastPlayMode >= (int)GameModeInfo.eGAME_MODE_INFO._eMAX)
		{
			m_nLastPlayMode = (int)GameModeInfo.eGAME_MODE_INFO.eGAME_MODE_CAREER;
		}
		
		GameModeInfo info = Singleton<GameModeInfoManager>.Instance.GetFirstGameModeInfo();
		
		// GetFirst and GetNext share the manager's cursor, so this walk must run uninterrupted. If
		// the last mode fails CheckCondition for the current time and the player's level, career
		// is chosen and written back to LobbyActionMgr, so the fallback persists.
		while(null != info) //사용자 레벨에 따른 게임모드 체크후 초기화
		{
			if(m_nLastPlayMode == (int)info.m_mode &&
			   !info.CheckCondition(Singleton<TimeManager>.Instance.GetCurrentTime(), Singleton<RoomManager>.Instance.MyPlayer.m_MyInfo.level)) 
			{
                m_nLastPlayMode = (int)GameModeInfo.eGAME_MODE_INFO.eGAME_MODE_CAREER;
                LobbyActionMgr.Instance.mLastPlayGameMode = m_nLastPlayMode;
				break;
			}
			info = Singleton<GameModeInfoManager>.Instance.GetNextGameModeInfo();
		}
		
        for (int i = 0; i < (int)GameModeInfo.eGAME_MODE_INFO._eMAX; ++i)
        {
            info = Singleton<GameModeInfoManager>.Instance.GetGameModeInfo(i);
            if (null == info || false == info.m_bActive)
            {
                continue;
            }

            bool bSelect = (int)info.m_mode == m_nLastPlayMode;
            // Only the button for the chosen mode gets the "select" texture; the others use the
            // normal one.
            m_gameModeBtn[i] = new UI_SelectGameModeBtn(this, bSelect ? strSelect : strNormal, strClick, string.Empty, Color.white, TextureMgr.AlignOPT.LEFT_TOP, info);
            mBtnCount++;
        }
	}

	public override void Draw(Material mat)
	{
		TextureMgr.Instance.DrawInfo(m_backGround,
		                             new Vector2(mRect.x, mRect.y),
		                             new Vector2(1, 1),
		                             new Color(1, 1, 1, 1),
		                             TextureMgr.AlignOPT.LEFT_TOP);
		
		// The extra label is drawn only while the panel is open, at (94, 429) scaled from the
		// panel origin.
		if(m_bOnClick)
		{
			TextureMgr.Instance.DrawFont("font20",
			                                mRect.x + 94 * TextureMgr.Instance.SCALE,
			                                mRect.y + 429 * TextureMgr.Instance.SCALE,
			                                Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_572"),
			                                gs.gsColor.Orange,
			                                TextureMgr.AlignOPT.LEFT_TOP,
			                                1, 1f);
		}
		base.Draw(mat);
	}

	public override void Update(int timeElapsed)
	{
		base.Update(timeElapsed);

		if (m_bBtnMoveAni)
		{
			sumTimeElapsed += timeElapsed;
			if (sumTimeElapsed >= 70)
			{
                float fDstPosX, fDstPosY, fOffset;
				float fScale = TextureMgr.Instance.SCALE;
				int max = (int)GameModeInfo.eGAME_MODE_INFO._eMAX;
				
				if (m_nCntBtnMoveAniIndex < 0 || m_nCntBtnMoveAniIndex >= max)
				{
					m_bBtnMoveAni = false;
					return;
				}

                // A null slot advances the index without resetting sumTimeElapsed, so the next
                // Update moves straight on to the following slot.
                if (null == m_gameModeBtn[m_nCntBtnMoveAniIndex])
                {
                    ++m_nCntBtnMoveAniIndex;
                    return;
                }

				// Every button starts the slide off the right edge of the screen, 614 scaled units
				// past Screen.width.
				fDstPosX = Screen.width + 614 * fScale;

                // With fewer than five buttons, row Y is 82*index+13; otherwise rows shift up by
                // one. At scale 1, index 2 gives mRect.y+177 with four buttons and mRect.y+95 with
                // five.
                if (mBtnCount < 5)
                {
                    fDstPosY = mRect.y + (82 * m_nCntBtnMoveAniIndex + 13) * fScale;
                }
                else
                {
                    fDstPosY = mRect.y + (82 * (m_nCntBtnMoveAniIndex - 1) + 13) * fScale;
                }
                
				// Each later index lowers the offset by 14*scale. The start X and this offset are
				// both passed to SetBtnAction.
				fOffset = mRect.x + (14 * (max - m_nCntBtnMoveAniIndex) - 3) * fScale;

				m_gameModeBtn[m_nCntBtnMoveAniIndex].SetPosition(fDstPosX, fDstPosY);
				m_gameModeBtn[m_nCntBtnMoveAniIndex].SetBtnAction(fDstPosX, fOffset);
				
				m_nCntBtnMoveAniIndex++;
				sumTimeElapsed = 0;
				
				if (m_nCntBtnMoveAniIndex >= max)
				{
					m_bBtnMoveAni = false;
				}
			}
		}
	}

	/// <summary>
	/// The first loop keeps the last match. If none matches, the first non-null button is returned
	/// and m_nLastPlayMode is updated to its mode so later calls agree. Returns null when no button
	/// exists.
	/// </summary>
	public UI_SelectGameModeBtn GetSelectedModeBtn()
	{
		UI_SelectGameModeBtn pRet = null;
		int max = (int)GameModeInfo.eGAME_MODE_INFO._eMAX;
		for (int i = 0; i < max; ++i)
		{
			UI_SelectGameModeBtn pBtn = m_gameModeBtn[i];
			if (null == pBtn) continue;

			if ((int)pBtn.m_eGameMode == m_nLastPlayMode)
			{
				pRet = pBtn;
			}
		}

		if (null == pRet)
		{
			for (int i = 0; i < max; ++i)
			{
				UI_SelectGameModeBtn pBtn = m_gameModeBtn[i];
				if (null != pBtn)
				{
					pRet = pBtn;
					m_nLastPlayMode = (int)pRet.m_eGameMode;
					break;
				}
			}
		}

		return pRet;
	}

	/// <summary>
	/// Closing only stops the animation, so the buttons stay where they are. Opening parks all
	/// buttons off screen at rows 82*i+13, without the five-button shift, and restarts the timer
	/// and index.
	/// </summary>
	public void ModeBtnAction()
	{
		if (m_bOnClick)
		{
			m_bBtnMoveAni = false;
		}
		else
		{
			m_bBtnMoveAni = true;
			m_nCntBtnMoveAniIndex = 0;
			sumTimeElapsed = 0;
			
			float fScale = TextureMgr.Instance.SCALE;
			for (int i = 0; i < (int)GameModeInfo.eGAME_MODE_INFO._eMAX; ++i)
			{
				if (null != m_gameModeBtn[i])
				{
					m_gameModeBtn[i].SetPosition(Screen.width + 614 * fScale, mRect.y + (82 * i + 13) * fScale);
				}
			}
		}
		
		m_bOnClick = !m_bOnClick;
	}

	/// <summary>
	/// True as soon as any existing mode button reports an event.
	/// </summary>
	public bool IsOnEvent()
	{
		for (int i = 0; i < (int)GameModeInfo.eGAME_MODE_INFO._eMAX; ++i)
		{
			UI_SelectGameModeBtn pBtn = m_gameModeBtn[i];
			if (null == pBtn)
				continue;

			if (pBtn.IsOnEvent())
			{
				return true;
			}
		}
		return false;	
	}
}
