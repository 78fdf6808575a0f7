/*
 * Turns gamepad input into a virtual touch cursor: start toggles it, button 1 sets the touch phase
 * and swaps the hand image, and the left stick moves it. The active flag is static, so every
 * instance shares it; GamePadMgr holds one instance for callers.
 */
using UnityEngine;

public class GamePadMgr
{
	static UI_GamePad mGamePad = new UI_GamePad();
	public static UI_GamePad GamePad
	{
		get { return mGamePad; }
	}
}

public class UI_GamePad : GuiControl
{
	float speed = 1000f;
	static bool mGamePadActive = false;
	public void GamePadActive(bool p)
	{
		mGamePadActive = p;
	}

	public bool IsGamePadActive()
	{
		return mGamePadActive;
	}
	
	public TouchPhase preTP = TouchPhase.Canceled;
	/// <summary>
	/// Field initializers run before the constructor body, so the constructor can size the rect to
	/// half this texture.
	/// </summary>
	public TexInfo m_texGamePad = TaiManager.Instance.GetTexInfo("ios_img_tutorial_hand_01");
	
	public UI_GamePad()
	{
		OriginalInfo _info = TextureMgr.AdjRect(new Rect(Screen.width / 2, Screen.height / 2
			, m_texGamePad.Width * 0.5f, m_texGamePad.Height * 0.5f));
		Init(null, _info);
		
		SetPosition(mRect.x, mRect.y);
	}
	
	
	public override void Draw(Material mat)
	{
		if (mGamePadActive)
		{
			TextureMgr.Instance.DrawInfo(m_texGamePad, new Vector2(mRect.x, mRect.y), new Vector2(mCusorScale, mCusorScale), Color.white, TextureMgr.AlignOPT.LEFT_TOP);
		}
	}

	float mCusorScale = 0.7f;

	public TouchPhase tp = TouchPhase.Stationary;

	public override bool OnKeyEvent(KeyEvent e)
	{
		if (e.keyType == KeyEventType.GamepadButton8_Up) { Singleton<LogManager>.Instance.LogUnityWarning("### in GamePad, Press start button"); mGamePadActive = mGamePadActive ? false : true; return true; }
		if (e.keyType == KeyEventType.GamepadButton1_Down && mGamePadActive)
		{
			CursorPhase = TouchPhase.Began;
			m_texGamePad = TaiManager.Instance.GetTexInfo("ios_img_tutorial_hand_02");
			return true;
		}
		else if (e.keyType == KeyEventType.GamepadButton1_Up && mGamePadActive)
		{
			CursorPhase = TouchPhase.Ended;
			m_texGamePad = TaiManager.Instance.GetTexInfo("ios_img_tutorial_hand_01");
			return true;
		}
		else if (e.keyType == KeyEventType.GamepadButton1_Press && mGamePadActive)
		{
			CursorPhase = TouchPhase.Moved;
			return true;
		}
		else if (e.keyType == KeyEventType.GamePadStickLeft_Down && mGamePadActive)
		{
			// Movement is speed times the engine's frame delta; from x 100 with axis 0.5 and delta
			// 0.02, x becomes 100 + 0.5 * 1000 * 0.02 = 110. The vertical axis is subtracted since
			// GUI y grows downward.
			float test = mRect.x + e.axisHor * speed * CEngine.Instance.m_fDeltaTime;
			float test2 = mRect.y - e.axisVer * speed * CEngine.Instance.m_fDeltaTime;
			
			// Keeps x and y at least 0 and lets at most half the rect pass the right or bottom
			// edge.
			if (test < 0f) test = 0f;
			else if (test + mRect.width / 2 > Screen.width) test = Screen.width - mRect.width / 2;
			
			if (test2 < 0f) test2 = 0f;
			else if (test2 + mRect.height / 2 > Screen.height) test2 = Screen.height - mRect.height / 2;
			
			SetPosition(test, test2);
			return true;
		}
		return false;
	}
	
	public Vector2 Position
	{		
		// Flips y to a bottom-left screen origin, offset by 10 times SCALE.
		get { return new Vector2(mRect.x + 10 * SCALE, Screen.height - mRect.y - 10 * SCALE); }
	}
	
	public TouchPhase CursorPhase
	{
		get { return tp; }
		set { tp = value; }
	}

	public bool IsExistsPreTP
	{
		get
		{
			if (preTP == TouchPhase.Moved)
				return true;

			return false;
		}
	}
}
