/*
 * A full-screen grade confirmation popup that shows the date, the quoted grade name, the nickname
 * and a profile image over a dimmed screen. Update accumulates elapsed time and, after 550 of it,
 * creates a one-shot "approved" stamp animation a single time. Draw draws nothing while realtime
 * is still before QuestManager's _rewardDelay. A tap anywhere, or a back key or gamepad button 0
 * release, destroys the popup.
 */
using System;
using UnityEngine;

public class UI_GradeConfrim : GuiControl
{
    private string _licenseGetTime;
    private TexInfo _licenseBG;
    private string _gradeName;
    private string _nickName;
    private gs.CHAR_GRADE _grade;
    private int _stampDelayTime;
    private int _stampDelayTimeCur;
    private bool _stampStart;
    private float _fScale;
    private UI_PromotionBoastButton _boastButton;	
	
	private TexInfo mProfileTex;	
	private TexInfo mProfileTexHub;
	
	private GuiOneShotAni_Enchant	_stampAni;

    public UI_GradeConfrim(GuiControl parent, int grade, String nickname)
        : base()
    {
        // Covers the whole screen, so a tap anywhere reaches onTap_1 and closes the popup.
        OriginalInfo ori = TextureMgr.AdjRect(new Rect(0, 0, Screen.width, Screen.height));
        Init(parent, ori);

        GuiManager.Instance.SetLayer(this, 0);

        _nickName = nickname;
        _stampDelayTime = 550;
        _fScale = TextureMgr.Instance.SCALE;
        _licenseBG = TaiManager.Instance.GetInfo("ios_img_license_bg");


        _grade = (gs.CHAR_GRADE)grade;
        // The grade name is wrapped in literal double quotes for display.
        _gradeName = "\"" + gs.gsString.GradeEngBig(_grade) + "\"";
        DateTime time = DateTime.Now;
        // The date is captured once at construction as "month, day, year", with the month text
        // from GetMonth.
        _licenseGetTime = String.Format("{0}, {1}, {2}", gs.gsString.GetMonth(time.Month), time.Day, time.Year);

        //profile Tex
		mProfileTex = TaiManager.Instance.GetInfo("ios_img_myinfo_profile_photoW");
		// Fetched for the logged-in uid. Draw checks the result for null before drawing the frame
		// texture.
		mProfileTexHub = HUB2.GetUserInfoFromWWW(Singleton<LoginData>.Instance.uid);
    }

    public override void Update(int timeElapsed)
    {
        base.Update(timeElapsed);
        // For example, with updates of 16, the total reaches 560 on the 35th call and crosses the
        // 550 threshold.
        _stampDelayTimeCur = _stampDelayTimeCur + timeElapsed;

        if (_stampDelayTime <= _stampDelayTimeCur)
        {
            _stampStart = true;
        }
        // _stampStart is set again on every later update, but because _stampAni is then non-null,
        // the animation is created only once.
        if (_stampStart)
        {
            if ( _stampAni == null)
            {
				// Placed 260*scale left of the horizontal center and 213*scale below the top.
				_stampAni = new GuiOneShotAni_Enchant(this, "TinyAni/approved", new Vector2(mRect.x + (mRect.width/2.0f)-(260.0f*_fScale), mRect.y + (213.0f*_fScale)));
				_stampStart = false;
			}
        }
    }

    public override void Draw(Material mat)
    {
        // Returning before base.Draw also hides the children, including the stamp animation, until
        // the delay passes.
        if (Time.realtimeSinceStartup < Singleton<QuestManager>.Instance._rewardDelay)
        {
            return;
        }
        float scale = TextureMgr.Instance.SCALE;

        // Dims the entire screen with 30% black behind the license.
        TextureMgr.Instance.DrawSolidRect(0, 0, Screen.width, Screen.height, new Color(0, 0, 0, 0.3f));
        TextureMgr.Instance.DrawInfo(_licenseBG, new Vector2(mRect.x + (mRect.width / 2), mRect.y + (30 * scale)), TextureMgr.AlignOPT.CENTER_TOP);

        TextureMgr.Instance.DrawFont("font20", mRect.x + (mRect.width / 2), mRect.y + (185 * scale), _licenseGetTime, Color.black, TextureMgr.AlignOPT.CENTER_TOP, 0, 1, true, -1, true, false);
        TextureMgr.Instance.DrawFont("font30", mRect.x + (mRect.width / 2), mRect.y + (283 * scale), _gradeName, Color.black, TextureMgr.AlignOPT.CENTER_TOP, 0, 1, true, -1, true, false);                    
        TextureMgr.Instance.DrawFont("font30", mRect.x + (mRect.width / 2), mRect.y + (359 * scale), _nickName, Color.black, TextureMgr.AlignOPT.CENTER_TOP, 0, 1, true, -1, true, false);

		// The frame is drawn only when a profile texture was obtained. It shares the photo's
		// center, 269*scale right of center and 191*scale down.
		if( mProfileTexHub != null)
			TextureMgr.Instance.DrawInfo(mProfileTex, new Vector2(mRect.x + (mRect.width/2) + (269*scale), mRect.y + (191*scale)), new Vector2(1,1), Color.white, TextureMgr.AlignOPT.CENTER_MID);
		TextureMgr.Instance.DrawInfo(mProfileTexHub, new Vector2(mRect.x + (mRect.width/2) + (269*scale), mRect.y + (191*scale)), new Vector2(1,1), Color.white, TextureMgr.AlignOPT.CENTER_MID);
		
        base.Draw(mat);
    }

    public override bool onTap_1(Vector2 position)
    {
        Destroy();
        return true;
    }

    public override bool OnKeyEvent(KeyEvent e)
    {
        // Only the release of the back key or gamepad button 0 closes the popup; other keys return
        // false.
        if (e.keyType == KeyEventType.BackKey_Up || e.keyType == KeyEventType.GamepadButton0_Up)
        {
            Destroy();
            return true;
        }

        return false;
    }
}
