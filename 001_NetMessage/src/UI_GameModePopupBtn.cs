/*
 * Button that opens and closes the game-mode panel owned by its UI_MainMenuRight parent. It also
 * overlays an event marker when any mode button reports one. Each constructor stores itself in the
 * static Instance, and onDestroy clears it. Refresh fetches the panel; when the panel is missing,
 * a click only retries that lookup. The back key and gamepad button 0 close an open panel through
 * the same click path.
 */
using UnityEngine;

public class UI_GameModePopupBtn : Gui2ImgTextBtn
{
	private UI_GameModePanel pGameModePanel = null;
	/// <summary>
	/// Drawn over the button whenever the panel's IsOnEvent returns true.
	/// </summary>
	public TexInfo texEventBtnCase = TaiManager.Instance.GetTexInfo("ios_btn_main_ranking_gamemode_event_normal");

	public static UI_GameModePopupBtn Instance = null; 

	public UI_GameModePopupBtn(
		GuiControl parent,
		string btnText,
		string fontName,
		Color color,
		TextureMgr.AlignOPT alignOpt, 
		float marginx,
		float marginy,
		ConstEHeader.EHTYPE eType)
		: base(parent, "ios_btn_main_ranking_gamemode_normal", "ios_btn_main_ranking_gamemode_click", string.Empty, fontName, color, alignOpt, marginx, marginy, eType, 0.8f)
	{
		Instance = this;
		mTextScale = 1.0f;
		// The parent's panel may not exist yet at this point, which is why ClickAction retries
		// Refresh.
		Refresh();
	}

	public override void Refresh()
	{
		base.Refresh();

		// If the parent is not a UI_MainMenuRight, the field keeps whatever value it had before.
		UI_MainMenuRight pRight = mParentControl as UI_MainMenuRight;
		if (null != pRight)
		{
			pGameModePanel = pRight.mGameModePanel;
		}
	}

	public override void ClickAction()
	{
		base.ClickAction();

		if (null != pGameModePanel)
		{
			if (pGameModePanel.IsShow())
				pGameModePanel.Hide();
			else
				pGameModePanel.Show();

			// Visibility and the panel's own open flag are flipped together here, which keeps its
			// animation in step with Show and Hide.
			pGameModePanel.ModeBtnAction();
		}
		else
		{
			Refresh();
		}
	}

	public bool IsModeSelect()
	{
		return null == pGameModePanel ? false : pGameModePanel.IsShow();
	}

	public override void Draw(Material mat)
	{
		base.Draw(mat);

		if (null != pGameModePanel && pGameModePanel.IsOnEvent())
		{
			TextureMgr.Instance.DrawInfo(texEventBtnCase, new Vector2(mRect.x, mRect.y), new Vector2(1f, 1f), new Color(1, 1, 1, 1), TextureMgr.AlignOPT.LEFT_TOP);
		}
	}

	//상속받은 클래스에서 재정의  
    protected override void DrawText()
    {
        float fScale = TextureMgr.Instance.SCALE;

        Color dropColor = Color.black;
        Color fontColor = Color.white;

		// The base is built with empty text, so these two lines are the only text drawn: a black
		// font30 title at 20% of the height, and a white font20 subtitle at 60%.
		TextureMgr.Instance.DrawFont("font30", mRect.x + mRect.width * 0.5f, mRect.y + mRect.height * 0.2f - 1 * TextureMgr.Instance.SCALE,
            Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_552"),
             dropColor, TextureMgr.AlignOPT.CENTER_TOP, 0, 0.9f);


		TextureMgr.Instance.DrawFont("font20", mRect.x + mRect.width * 0.5f, mRect.y + mRect.height * 0.6f - 1 * TextureMgr.Instance.SCALE,
            Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_553"),
             fontColor, TextureMgr.AlignOPT.CENTER_TOP, 1, 0.95f);
    }

	public override bool OnKeyEvent(KeyEvent e)
	{
		// A release of the back key or gamepad button 0 is consumed only when the panel is open;
		// it then closes the panel through ClickAction.
		if (e.keyType == KeyEventType.BackKey_Up || e.keyType == KeyEventType.GamepadButton0_Up)
		{
			if (IsModeSelect())
			{
				ClickAction();
				return true;
			}
			return false;
		}

		// Activates the gamepad but returns false, so other controls can still handle the event.
		if (e.keyType == KeyEventType.GamepadButton8_Up)
		{
			GamePadMgr.GamePad.GamePadActive(true);
		}
		return false;
	}

	public override void onDestroy()
	{
		Instance = null;
		base.onDestroy();
	}
}
