/*
 * Grade license reward popup. It shows a license card with today's date, the quoted grade name,
 * the nickname and a profile image. 550 ms after creation it plays a stamp animation. When the
 * stamp ends, grades 6 and above reveal a grade-specific animation that the constructor built
 * hidden. A tap or the back key closes the current popup, and onDestroy then calls
 * UIManager.OnSubInvoke.
 */
using UnityEngine;
using System;
using gs;
using NetMessage;

public class UI_RewardGrade : UI_RewardBase 
{
	private string _licenseGetTime;
	private TexInfo _licenseBG;

	private string _gradeName;
	private string _nickName;

	private eCHAR_GRADE _grade;

	private int _stampDelayTime;
	private int _stampDelayTimeCur;
	private bool _stampStart;

    private float _fScale;

    private int _questIndex;

    private UI_PromotionBoastButton _boastButton;

    private TexInfo mProfileTex;
    private TexInfo mProfileTexHub;

    private GuiOneShotAni_Enchant _stampAni;
	private GuiOneShotAni _stampAfterStamp;

	public UI_RewardGrade(GuiControl parent, int grade, string nickname, int questIndex) : base(questIndex)
    {
		_nickName = nickname;
        // A delay in milliseconds, since Update adds the timeElapsed values to _stampDelayTimeCur.
        _stampDelayTime = 550;
        _fScale = TextureMgr.Instance.SCALE;

        _questIndex = questIndex;

		// Grades up to 5 share one card background, and higher grades use a background named after
		// the grade's initial.
		if(grade <= 5)
			_licenseBG = TaiManager.Instance.GetInfo("ios_img_license_bg");
		else
			_licenseBG = TaiManager.Instance.GetInfo("ios_img_license_bg_" + gsString.GradeImgInitial( grade ) );
		_grade = (eCHAR_GRADE)grade;
		_gradeName = "\"" + gsString.GradeEngBig( _grade ) + "\"";

		DateTime time = DateTime.Now;
		// The date is formatted with a localized year-month-day pattern.
		_licenseGetTime = string.Format(Singleton<LocalizedMgr>.Instance.GetLocalText("strkey_YYMMDD",true),time.Year, time.Month, time.Day);

		mProfileTex = TaiManager.Instance.GetInfo("ios_img_myinfo_profile_photoW");


        // www
        mProfileTexHub = HUB2.GetUserInfoFromWWW(Singleton<LoginData>.Instance.uid);

		// Built hidden so EndOfStamp can restart and show it when the stamp finishes.
		if(grade >= 6)
		{
			_stampAfterStamp = new GuiOneShotAni(this, "TinyAni/license_"+gsString.GradeImgInitial( grade ), mRect.center, null, true, 0, true);
			_stampAfterStamp.Hide();
		}
    }

 

	/// <summary>
	/// Callback handed to the stamp animation, which runs it when the stamp ends. It does nothing
	/// for grades below 6.
	/// </summary>
	public void EndOfStamp()
	{
		if (_stampAfterStamp != null)
		{
			_stampAfterStamp.StepBegin();
			_stampAfterStamp.Show();
		}
	}
    
    public override void Excute()
    {
        base.Excute();
    }

    public override void Update(int timeElapsed)
    {
        base.Update(timeElapsed);

        // At 16 ms per frame the timer passes 550 ms on frame 35. The flag is set again every
        // frame after that, but the null check on _stampAni keeps it to one stamp.
        _stampDelayTimeCur += timeElapsed;
        if (_stampDelayTime <= _stampDelayTimeCur)
            _stampStart = true;

        if (_stampStart && _stampAni == null)
        {
            _stampAni = new GuiOneShotAni_Enchant(this, "TinyAni/approved", new Vector2(mRect.center.x - 264 * SCALE, mRect.center.y - 114 * SCALE), EndOfStamp);
            _stampStart = false;
        }
    }

    public override void Draw(Material mat)
    {

		if (Time.realtimeSinceStartup < Singleton<QuestManager>.Instance._rewardDelay)
			return;

		float fScale = TextureMgr.Instance.SCALE;

		TextureMgr.Instance.DrawSolidRect(0, 0, Screen.width, Screen.height, new Color(0,0,0,0.3f));
        TextureMgr.Instance.DrawInfo(_licenseBG, mRect.center, TextureMgr.AlignOPT.CENTER_MID);
		// Date, grade name and nickname are drawn in black at fixed offsets above or below the
		// card's centre.
		TextureMgr.Instance.DrawFont("font20", mRect.center.x, mRect.center.y - (127 + ValueTester.GetValue(0)) * fScale, _licenseGetTime, Color.black,
			                              TextureMgr.AlignOPT.CENTER_MID,0,1f, true);
		TextureMgr.Instance.DrawFont("font30", mRect.center.x, mRect.center.y - (22 + ValueTester.GetValue(1)) *fScale, _gradeName, Color.black,
			                              TextureMgr.AlignOPT.CENTER_MID,0,1f, true);
		TextureMgr.Instance.DrawFont("font30", mRect.center.x, mRect.center.y + (60 + ValueTester.GetValue(2)) * fScale, _nickName, Color.black,
			                              TextureMgr.AlignOPT.CENTER_MID,0,1f, true);

        // The photo frame is drawn only once a profile image has been fetched.
        if (mProfileTexHub != null)
        {
            TextureMgr.Instance.DrawInfo(mProfileTex, new Vector2(mRect.center.x + 269 * GuiControl.SCALE, mRect.center.y - (127 + ValueTester.GetValue(3)) * GuiControl.SCALE), Vector2.one, Color.white, TextureMgr.AlignOPT.CENTER_MID);
        }
        TextureMgr.Instance.DrawInfo(mProfileTexHub, new Vector2(mRect.center.x + 269 * GuiControl.SCALE, mRect.center.y - (127 + ValueTester.GetValue(3)) * GuiControl.SCALE), Vector2.one, Color.white, TextureMgr.AlignOPT.CENTER_MID);

        base.Draw(mat);
    }

    /// <summary>
    /// A tap anywhere removes the boast button if there is one, then confirms and destroys the
    /// current popup.
    /// </summary>
    public override bool onTap_1(Vector2 position)
    {
        if (_boastButton != null)
            GuiManager.Instance.Destroy(_boastButton);

		Singleton<PopUpQueMgr>.Instance.CurPopup.Confirm();
		Singleton<PopUpQueMgr>.Instance.CurPopup.DestroyCtrl(false);
        return true;
    }

    public override void onDestroy()
    {
        base.onDestroy();
        UIManager.Instance.OnSubInvoke();
    }

    /// <summary>
    /// The back key or gamepad button 0 does the same as a tap, but only if a current popup exists.
    /// </summary>
    public override bool OnKeyEvent(KeyEvent e)
    {
        if (e.keyType == KeyEventType.BackKey_Up || e.keyType == KeyEventType.GamepadButton0_Up)
        {
            if (_boastButton != null)
                GuiManager.Instance.Destroy(_boastButton);

			if(Singleton<PopUpQueMgr>.Instance.CurPopup != null)
			{
				Singleton<PopUpQueMgr>.Instance.CurPopup.Confirm();
				Singleton<PopUpQueMgr>.Instance.CurPopup.DestroyCtrl(false);
			}

            return true;
        }
        return false;
    }
}
