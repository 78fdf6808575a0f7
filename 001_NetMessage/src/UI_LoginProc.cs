/*
 * Builds the login progress screen. UI_LoginProc fits itself to the device safe area and draws the
 * version and company text, both split out of gs.CConst.CL_STR_VERSION. It also hosts a
 * UI_LoginProcScroll strip along the bottom. The strip owns one UI_LoginProcCtrl and passes
 * message keys to it through AddMessage. On every draw, the control asks LoginProcManager to turn
 * the current key into localized text, adds an animated dot suffix when the manager flags that
 * key, and draws the result over a background image.
 */
using UnityEngine;

using NetMessage;

public class UI_LoginProc : GuiControl
{
    private string m_StrCompanyName;
    private string m_StrVersionName;
    public UI_LoginProcScroll _scrollControl;
    private string m_StrChinaCode = string.Empty;

    public UI_LoginProc(GuiControl parent)
    {
        OriginalInfo rt = TextureMgr.AdjRect(CUtil.Instance.GetSafeAreaRect());

        Init(parent, rt);

		_scrollControl = new UI_LoginProcScroll(this, TextureMgr.AlignOPT.CENTER_BOT, 0, 15, Screen.width, 61, 61);
        
        // InitControl runs after _scrollControl is created, so the manager receives a screen whose
        // scroll strip already exists.
        Singleton<LoginProcManager>.Instance.InitControl(this);

        // The string is split at the first "V.". For "Acme V.1.2", the index is 5. The company
        // becomes Substring(0, 4) = "Acme", which drops the one character just before "V.". The
        // version becomes "V.1.2". When "V." is missing or sits at index 0, both fields stay null
        // and Draw skips them.
        int isPlus = gs.CConst.CL_STR_VERSION.IndexOf("V.");
        if(0 < isPlus)
        {
            m_StrCompanyName = gs.CConst.CL_STR_VERSION.Substring(0, isPlus - 1);
            m_StrVersionName = gs.CConst.CL_STR_VERSION.Substring(isPlus, gs.CConst.CL_STR_VERSION.Length - isPlus);
        }
        else
        {
            m_StrCompanyName = m_StrVersionName = null;
        }
    }

    public override void Draw( Material mat)
    {
        // The version is drawn at the top-right corner of the safe area and the company name at
        // the bottom centre.
        if (m_StrVersionName != null)
        {
            TextureMgr.Instance.DrawFont("font20_Main", mRect.xMax, mRect.y, m_StrVersionName, Color.grey, TextureMgr.AlignOPT.RIGHT_TOP);
        }
        
        if (m_StrCompanyName != null)
        {
            TextureMgr.Instance.DrawFont("font20_Main", mRect.center.x, mRect.yMax, m_StrCompanyName, Color.white, TextureMgr.AlignOPT.CENTER_BOT);
        }

        base.Draw( mat);
    }
}

public class UI_LoginProcScroll : GuiScrollY_EX2
{
    private float _realMarginx;
    private float _realMarginy;
    private float _realSizex;
    private float _realSizey;
    private float _realPage;

    private float _startPos;
    private float _endPos;

    private float mAniState;

    private UI_LoginProcCtrl loginCtrl;


    public UI_LoginProcScroll(GuiControl parent, TextureMgr.AlignOPT alignOpt, float marginx, float marginy, float sizex, float sizey, float pageSize)
        : base(parent, alignOpt, marginx, marginy, sizex, sizey, pageSize)
    {
        _realMarginx = marginx;
        _realMarginy = marginy;
        _realSizex = sizex;
        _realSizey = sizey;
        _realPage = pageSize;


        _startPos = mStartY;
        // The end position is one page above the start position of the base scroll.
        _endPos = mStartY - mPageSize;

	    // The single message control uses the strip's own margins and size and starts on the
	    // "LOADING_COMPLETE" key.
	    loginCtrl = new UI_LoginProcCtrl( this, "LOADING_COMPLETE", TextureMgr.AlignOPT.LEFT_TOP, _realMarginx, _realMarginy, _realSizex, _realSizey);

    }

    public void AddMessage(string strIndex)
    {
        loginCtrl.setMsgIndex(strIndex);
    }

    public override void Update(int timeElapsed)
    {
        base.Update(timeElapsed);

    }
    /// <summary>
    /// Both gesture handlers report the gesture as not handled.
    /// </summary>
    public override bool onDrag_1(Gesture_1drag h)
    {
        return false;
    }
public override bool onTap_1(Vector2 position)
{
    return false;
}

}

public class UI_LoginProcCtrl : GuiControl
{
    private string _strMsg;
    private TexInfo _texBg;

    private string _strMsgIndex;

    private string[] strAni = { ".", "..", "..." };
    private int _curAniIndex = 0;

    private int _curTime = 0;

    public UI_LoginProcCtrl(GuiControl parent, string strMsgIndex, TextureMgr.AlignOPT alignOpt, float marginx, float marginy, float sizex, float sizey)
    {
        OriginalInfo align = TextureMgr.AdjRect(parent.ControlRt, alignOpt, marginx, marginy, sizex, sizey);

        Init(parent, align);
        _texBg = TaiManager.Instance.GetInfo("ios_img_intro_txtbg");
        _strMsgIndex = strMsgIndex;
    }

    public void setMsgIndex(string strIndex)
    {
        _strMsgIndex = strIndex;
    }

    public override void Draw(Material mat)
    {
        base.Draw(mat);

        // The text is rebuilt from the key on every draw, so a key set through setMsgIndex appears
        // on the next frame.
        _strMsg = Singleton<LocalizedMgr>.Instance.GetLocalText(Singleton<LoginProcManager>.Instance.GetLoginProcMessage(_strMsgIndex));
        if (Singleton<LoginProcManager>.Instance.IsLoginStrAni(_strMsgIndex))
        {
            _strMsg += strAni[_curAniIndex];    
        }

        // When the localized text is empty, neither the background nor the text is drawn.
        if(!_strMsg.Equals(string.Empty))
        {
            float scale = TextureMgr.Instance.SCALE;
            TextureMgr.Instance.DrawInfo(_texBg, new Vector2(mRect.x + mRect.width / 2, mRect.y + mRect.height / 2), TextureMgr.AlignOPT.CENTER_MID);
            // The text is drawn 5 scaled units above the centre of the background.
            TextureMgr.Instance.DrawFont("font20", mRect.x + mRect.width / 2, mRect.y + mRect.height / 2 - (5f * scale), _strMsg, Color.black, TextureMgr.AlignOPT.CENTER_MID);
        }
    }

    public override void Update(int timeElapsed)
    {
        base.Update(timeElapsed);

        _curTime += timeElapsed;
        // After more than 500 ms the timer resets to 0 and any leftover time is discarded. The
        // index then cycles 0, 1, 2, 0, which shows ".", "..", "..." roughly every half second.
        if(_curTime > 500)
        {
            _curTime = 0;
            _curAniIndex++;
            if(_curAniIndex >= 3)
            {
                _curAniIndex = 0;
            }
        }
    }
}
