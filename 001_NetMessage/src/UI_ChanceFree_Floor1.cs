using UnityEngine;

/// <summary>
/// Button that shows its coin cost and, once clicked with enough coins, shakes the parent's button
/// offset for two seconds before sending the chance request for its index.
/// </summary>
public class UI_ChanceResultRepeat : Gui2ImgBtn
{
    int _cost;
    int _btnIdx;
    TexInfo _coinTex;
    UI_ChanceBase _chanceBase;
    int _curTime;
    UI_ChanceBtnScrollSet _scrollSet;
    /// <summary>
    /// Current direction of the shake: true raises the parent's offset, false lowers it.
    /// </summary>
    bool _upAni = true;

    public UI_ChanceResultRepeat(GuiControl parent, GuiControl scrollControl, int btnidx, int cost, float marginx, float marginy) :
        base(parent, "ios_btn_gotcha_refresh_normal", "ios_btn_gotcha_refresh_click", TextureMgr.AlignOPT.LEFT_TOP, marginx, marginy, ConstEHeader.EHTYPE.EH_UNKNOWN, 1)
    {
        _cost = cost;
        _btnIdx = btnidx;
        _coinTex = TaiManager.Instance.GetInfo("ios_img_main_chancemark");
        _scrollSet = scrollControl as UI_ChanceBtnScrollSet;
        // The scroll control must be a UI_ChanceBtnScrollSet, or the cast yields null and this
        // call throws.
        _scrollSet.SetSubButton(this);
        _chanceBase = parent as UI_ChanceBase;
    }

    public override void Draw(Material mat)
    {
        // The shared flag hides the button both from drawing and from clicks.
        if(Singleton<ChanceActionMgr>.Instance._viewRepeateBtn == false) return;

        float scale = TextureMgr.Instance.SCALE;
        base.Draw(mat);
        // The coin icon sits 22 scaled units left of the button's center, and the cost text sits 8
        // scaled units right of it.
        TextureMgr.Instance.DrawInfo(_coinTex, new Vector2(mRect.x + mTexInfo.Width*scale/2 - 22*scale, mRect.y + mTexInfo.Height*scale/2), new Vector2(1, 1), Color.white, TextureMgr.AlignOPT.CENTER_MID);
        TextureMgr.Instance.DrawFont("font30", mRect.x + mTexInfo.Width*scale/2 + 8*scale, mRect.y + mTexInfo.Height*scale/2,
            _cost.ToString(), Color.white, TextureMgr.AlignOPT.CENTER_MID, 0, 1);

    }

    void ActionNoise( int timeElapsed )
    {
        // Every repeat button runs this, but only the one whose index was clicked moves the shared
        // offset.
        if( Singleton<ChanceActionMgr>.Instance._clickCostBtnindex != _btnIdx ) return;
        if( _upAni == true )
        {
            // The offset moves 0.09 per millisecond, so a 16 ms frame adds 1.44; the direction
            // flips only after passing the bound, so the offset can overshoot it slightly.
            _chanceBase._btnMoveAni += timeElapsed*0.09f;
            if( _chanceBase._btnMoveAni > _chanceBase._btnMoveMax ) _upAni = false;
        }
        else
        {
            _chanceBase._btnMoveAni -= timeElapsed*0.09f;
            if( _chanceBase._btnMoveAni < _chanceBase._btnMoveMin ) _upAni = true;
        }

        Debug.Log( "BtnAni : " + _chanceBase._btnMoveAni );
    }

    public override void Update(int timeElapsed)
    {
        base.Update(timeElapsed);
        if( Singleton<ChanceActionMgr>.Instance._noiseAniEnable == false ) return;
        // Time only accumulates while the shared shake flag is on.
        _curTime += timeElapsed;
        if( _curTime < 2000 )
            ActionNoise( timeElapsed );
        else
        {
            // Clearing the flag first stops later updates from sending the request again.
            Singleton<ChanceActionMgr>.Instance._noiseAniEnable = false;
            Singleton<ChanceMgr>.Instance.SendChanceInfo( Singleton<ChanceActionMgr>.Instance._clickCostBtnindex );
        }
    }

    public override void ClickAction()
    {
        if(Singleton<ChanceActionMgr>.Instance._viewRepeateBtn == false) return;
        if( Singleton<RoomManager>.Instance.MyPlayer.m_MyInfo.coin < _cost )
        {
            // The message is filled with the shortfall: a cost of 50 with 30 coins shows 20.
            string message = string.Format(Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_115", false), _cost - Singleton<RoomManager>.Instance.MyPlayer.m_MyInfo.coin);
            new UI_MessageBoxOK(message, ConstEHeader.EHTYPE.EH_UNKNOWN, false);
            return;
        }

        Debug.Log( "UI Chance Result Repeat" );
        base.ClickAction();
        // Hiding the button blocks repeated clicks while the shake runs, and the stored index
        // tells the update which request to send.
        Singleton<ChanceActionMgr>.Instance._viewRepeateBtn = false;
        Singleton<ChanceActionMgr>.Instance._noiseAniEnable = true;
        Singleton<ChanceActionMgr>.Instance._clickCostBtnindex = _btnIdx;
    }
}

/// <summary>
/// Series choice button that draws its item image and, when enabled, opens the next chance depth
/// for its index.
/// </summary>
public class UI_ChanceSeriseType : UI_Chance_Floor1
{
    int _btnIndex;
    TexInfo _itemImg;

    public UI_ChanceSeriseType(GuiControl parent, int btnIdx, string imgname, string str1, float marginx, float marginy, bool enable = true) :
        base(  parent, str1, marginx, marginy, enable)
    {
        _btnIndex = btnIdx;
        fontScale = 1.3f;
        SetFloorFontSize("font20");
        _itemImg = TaiManager.Instance.GetInfo(imgname);
    }

    public override void Draw(Material mat)
    {
        base.Draw(mat);
        float scale = TextureMgr.Instance.SCALE;
        // The image's vertical position adds the shared shake offset, so it bobs with the
        // animation.
        TextureMgr.Instance.DrawInfo(_itemImg, new Vector2(mRect.x + 43*scale, mRect.y + _btnMoveAni + 22*scale), new Vector2(1,1), Color.white, TextureMgr.AlignOPT.LEFT_TOP);
    }

    public override void ClickAction()
    {
        if(_enable == false)
        {
            // A locked button explains its unlock condition instead of selecting.
            string message = Singleton<ChanceMgr>.Instance.CreateMsgBox( condition, conditionValue );

            new UI_MessageBoxOK(message, ConstEHeader.EHTYPE.EH_UNKNOWN, false);
            return;
        }

        base.ClickAction();
        Singleton<ChanceMgr>.Instance.selectedSeriesTypeIdx = _btnIndex;
        // The parent must be a UI_ChanceBtnScrollSet; the scroll is reset before the next depth's
        // buttons are built into it.
        UI_ChanceBtnScrollSet set = mParentControl as UI_ChanceBtnScrollSet;
        set.SetDefaultPosition( 0, 0 );
        Singleton<ChanceMgr>.Instance.NextDepth();
        Singleton<ChanceMgr>.Instance.CreateChanceDepth( mParentControl );
        Singleton<ChanceMgr>.Instance.bChangeRollingTip = true;
    }
}
