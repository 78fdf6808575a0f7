/*
 * Right-hand board for competition modes that slides in from off-screen. It sizes itself from its
 * background texture and starts at Screen.width plus iShowTime, then animates to its laid-out x.
 * Draw adds a name tag with a localized title over the base board. When the open animation starts,
 * it creates the competition scroll list as a child. CloseBoarder raises the public m_bClose flag
 * before the base close.
 */
using UnityEngine;
//-------------------------------------------------------------------------------
//------------------------ 메인 로비  
// UI_MainGameModeConpetitionBase :  UI_RightBorder1
//-------------------------------------------------------------------------------

public class UI_MainGameModeConpetitionBase : UI_RightBorder1
{
    public bool m_bClose;
    protected int m_iShowTime;

    private TexInfo m_NameTagBG = TaiManager.Instance.GetInfo("ios_img_gamemode_s_bg_top");   


    //-------------------------------------------------------------------------------
    public UI_MainGameModeConpetitionBase(  GuiControl parent, TextureMgr.AlignOPT alignOpt, float marginx, float marginy, int loopCount, int iShowTime = 0)
        : base(parent, alignOpt, marginx, marginy,  loopCount)
    {
        mInfo1                  = TaiManager.Instance.GetInfo("ios_img_gamemode_s_bg");
        // Width is mImgOffset plus 10 per loop count. Height is the background's height times
        // NewBGScale. The top margin also adds GuiManager's MarginY, divided by the texture scale.
        OriginalInfo rt         = TextureMgr.AdjRect(parent.ControlRt, alignOpt, marginx, marginy + (GuiManager.Instance.MarginY / TextureMgr.Instance.SCALE), 
                                                                        mImgOffset+(10*loopCount), mInfo1.Height * gs.Constants.NewBGScale);
        Init(parent, rt);

        // m_iShowTime must be set before Init() reads it. Init() runs after Init(parent, rt)
        // because it takes mRect.x as the slide's end point.
        m_iShowTime = iShowTime;
        Init();
    }


    //-------------------------------------------------------------------------------
    protected override void Init()
    {
        // Example: a 1280-wide screen with iShowTime 3000 starts the slide at x = 4280.
        mStartx                 = Screen.width + m_iShowTime;
        mEndx                   = mRect.x;
        mRect.x                 = ActionType.Instance.ActionFunc(mAniType)(mStartx, mEndx, mAniTime);
    }

    //-------------------------------------------------------------------------------
    public override void Draw(Material mat)
    {
        base.Draw(mat);

        TextureMgr.Instance.DrawInfo(m_NameTagBG, mRect.center.x + -61 * GuiControl.SCALE, mRect.y + 41 * GuiControl.SCALE, TextureMgr.AlignOPT.CENTER_MID);

        TextureMgr.Instance.DrawFont("font30", mRect.center.x + -61 * GuiControl.SCALE, mRect.y + 41 * GuiControl.SCALE, Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_1477", false), Color.white, TextureMgr.AlignOPT.CENTER_MID, 0, 1.0f, true, -1, true, false, NetMessage.eLANGUAGE_CODE.eLANGUAGE_CODE_KOREAN);
    }
    public override void CloseBoarder()
    {
        // The flag is raised before the base close runs, so the owning panel sees it on its next
        // Update.
        m_bClose = true;
        base.CloseBoarder();
    }


    //-------------------------------------------------------------------------------
    public override void ActionOpenAni()
    {
        // A new scroll list is created each time the open animation starts.
        new UI_MainGameModeConpetitionScroll(this, TextureMgr.AlignOPT.LEFT_TOP, 155, 70, 940, 140);

        base.ActionOpenAni();
    }
}
