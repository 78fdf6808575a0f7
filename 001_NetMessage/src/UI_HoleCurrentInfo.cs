/*
 * Draws a hole banner at the top-left of its parent that slides in from the left when it appears
 * and slides back out before hiding. The banner shows a "hole x/count" line, the hole number, and
 * the par when the rule is NORMAL. Update runs two countdowns in seconds, m_fAppearingTime and
 * m_fDisappearingTime, from the millisecond timeElapsed. Draw turns whichever countdown is running
 * into a horizontal offset applied to every element. Visibility needs the current player's
 * intro-UI flag and either hold time left or the local player found in the room.
 */
using UnityEngine;

public class UI_HoleCurrentInfo : GuiControl
{
    TexInfo m_sImgBackground;

    float m_fAppearingTime;
    float m_fDisappearingTime;
    float m_fHoldTime;
    /// <summary>
    /// Negative, so the slide offset puts the banner left of its resting spot; Draw multiplies it
    /// by the texture scale.
    /// </summary>
    float MOVINGWIDTH = -200.0f;
    float MOVINGTIME = 1.0f;
    string m_sHolePlayingStr;
    float KEEPTIME = 3.0f;

    public UI_HoleCurrentInfo( GuiControl parent )
    {
        m_sImgBackground	= TaiManager.Instance.GetInfo( "ios_img_ingame_holesignbg" );

        OriginalInfo	info = TextureMgr.AdjRect( parent , TextureMgr.AlignOPT.LEFT_TOP , 10f , 8f , m_sImgBackground.Width , m_sImgBackground.Height );
        Init( parent , info );
        Hide();

        // The hole text is built once here and is not refreshed later.
        m_sHolePlayingStr =  "" + RoomManager.Instance.GetHoleArrayIndex() +"/"+ RoomManager.Instance.RoomInfo.holeCount +
            LocalizedMgr.Instance.GetLocalText( "SOURCECODE_380" );
        // In a PVP match whose hole index is past holeCount, the "x/count" text is replaced by a
        // single localized string.
        if ( PvpMatchMgr.Instance.IsPvpMatch() == true && RoomManager.Instance.GetHoleArrayIndex() > RoomManager.Instance.RoomInfo.holeCount )
        {
            m_sHolePlayingStr = LocalizedMgr.Instance.GetLocalText( "SOURCECODE_2208" , true );
        }

        // Keeps the banner eligible for 3 seconds even if the local player lookup returns null.
        m_fHoldTime = KEEPTIME;
    }

    public override void Update(int timeElapsed)
    {
        base.Update( timeElapsed );

        // Converts milliseconds to seconds and clamps at zero.
        m_fHoldTime = Mathf.Max( 0, m_fHoldTime - timeElapsed * 0.001f );
        bool bHoldViewState = ( m_fHoldTime > 0 || RoomManager.Instance.GetPlayerByLoginId( RoomManager.Instance.MyPlayer.LoginID ) != null );
        bool	bShow	= ( CPlayerManager.CurPlayerInstance() && CPlayerManager.CurPlayerInstance().IsShowIntroUI() && bHoldViewState )? true : false;

        if( mIsShow == true && bShow == false )
        { 
            // On the first frame of hiding, the disappearing countdown starts at MOVINGTIME. The
            // control stays shown while it slides out and calls Hide only when the countdown
            // reaches zero.
            if( m_fDisappearingTime == 0 )
            {
                m_fAppearingTime		= 0;
                m_fDisappearingTime		= MOVINGTIME;
            }
            else
            {
                m_fAppearingTime		= 0;
                m_fDisappearingTime		= Mathf.Max( 0 , m_fDisappearingTime - timeElapsed * 0.001f  );

                if( m_fDisappearingTime == 0 )
                    Hide();
            }
        }
        else
        {
            if( mIsShow == false && bShow == true )
            {
                // The banner shows at once with the appearing countdown full, so the first drawn
                // frame sits at the full offset.
                m_fAppearingTime	= MOVINGTIME;
                m_fDisappearingTime	= 0;

                Show();
            }
            else
            {
                if( m_fAppearingTime > 0 )
                {
                    m_fAppearingTime		= Mathf.Max( 0 , m_fAppearingTime - timeElapsed * 0.001f  );
                    m_fDisappearingTime		= 0;
                }
            }
        }
    }
	
    public override void Draw( Material mat )
    {
        base.Draw( mat );

        float	fScale	= TextureMgr.Instance.SCALE;

        float	fOffsetPosX	= 0;
        // Example with scale 1: 0.5s of appearing left gives 0.5/1*-200 = -100. With 0.25s of
        // disappearing left, (1-0.75)... gives (1-0.25)*-200 = -150. Appearing moves the banner
        // from -200 to 0, and disappearing moves it from 0 to -200.
        if( m_fAppearingTime > 0 )
            fOffsetPosX	= m_fAppearingTime / MOVINGTIME * MOVINGWIDTH * fScale;
        else
            if( m_fDisappearingTime > 0 )
                fOffsetPosX	= ( 1 - m_fDisappearingTime / MOVINGTIME ) * MOVINGWIDTH * fScale;

        TextureMgr.Instance.DrawInfo( m_sImgBackground , fOffsetPosX + mRect.x , mRect.y , Vector2.one , Color.white ,  TextureMgr.AlignOPT.LEFT_TOP );
        // Text positions are fixed unscaled offsets from the rect centre and top, multiplied by
        // SCALE, so they move together with the background.
        TextureMgr.Instance.DrawFont( "font20" ,
            fOffsetPosX + mRect.x  + mRect.width * 0.5f ,
            mRect.y + 19 * fScale , m_sHolePlayingStr , Color.black , TextureMgr.AlignOPT.CENTER_MID , 1 , 0.9f );

        TextureMgr.Instance.DrawFont( "font55" ,
            fOffsetPosX + mRect.x  + mRect.width * 0.5f - 40 * fScale, mRect.y + 56 * fScale , CTerrain.Instance().GetHoleNumber().ToString() , Color.white , TextureMgr.AlignOPT.CENTER_MID , 0 , 0.71f  );

        TextureMgr.Instance.DrawFont( "font30" ,
            fOffsetPosX + mRect.x  + mRect.width * 0.5f + 18 * fScale , mRect.y + 58 * fScale , LocalizedMgr.Instance.GetLocalText( "strkey_BigHOLE" , true ) , new Color( 1 , 0.66f , 0 , 1 ) , TextureMgr.AlignOPT.CENTER_MID , 1 , 1 );

        if ( RoomManager.Instance.m_eCurrentInGameRule == eGAME_RULE.NORMAL )
        {
            TextureMgr.Instance.DrawFont( "font20" , fOffsetPosX + mRect.x  + mRect.width * 0.5f 
                , mRect.y + 87 * fScale , LocalizedMgr.Instance.GetLocalText( "strkey_BigPAR" , true ) + " " + CTerrain.Instance().GetParNumber() , Color.white , TextureMgr.AlignOPT.CENTER_MID , 0 , 0.9f );
        }
    }
}
