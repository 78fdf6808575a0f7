/*
 * Builds a 120x75 panel centred at the top of its parent and attaches seven height-readout child
 * controls to it. Each frame it shows or hides itself to match the current player's height-UI
 * flag. It also blinds the target max-height readout whenever that readout's meter rect overlaps
 * the target height readout.
 */
using System;
using UnityEngine;
using UnityEngine.SceneManagement;

public class UI_HeightInfo : GuiControl
{
    UI_HoleHeightInfo			m_CHoleHeightInfo;
    UI_TargetHeightInfo			m_CTargetHeightInfo;
    UI_TargetMaxHeightInfo		m_CTargetMaxHeightInfo;
    UI_FlyingHeightInfo			m_CFlyingHeightInfo;
    UI_RemainHeightInfo			m_CRemainHeightInfo;
    UI_ApproachingHeightInfo	m_CApproachingHeightInfo;
    UI_TargetHeightShotGuideInfo m_CTargetHeightShotGuideInfo;

    public UI_HeightInfo( GuiControl parent )
    {
        OriginalInfo	info	= TextureMgr.AdjRect( parent.ControlRt , TextureMgr.AlignOPT.CENTER_TOP , 0f , 0f , 120f, 75f );
        Init( parent , info );

        m_CHoleHeightInfo				= new UI_HoleHeightInfo( this );
        m_CTargetMaxHeightInfo			= new UI_TargetMaxHeightInfo( this );
        m_CTargetHeightInfo				= new UI_TargetHeightInfo( this );
        m_CTargetHeightShotGuideInfo	= new UI_TargetHeightShotGuideInfo( this );
        m_CFlyingHeightInfo				= new UI_FlyingHeightInfo( this );
        m_CRemainHeightInfo				= new UI_RemainHeightInfo( this );
        m_CApproachingHeightInfo		= new UI_ApproachingHeightInfo( this );
    }

    public override void Update(int timeElapsed)
    {
        base.Update( timeElapsed );

        // With no current player instance bShow is false, so the panel hides.
        bool	bShow	= ( CPlayerManager.CurPlayerInstance() )? CPlayerManager.CurPlayerInstance().IsShowHeightUI() : false;

        // Show and Hide are only called when the wanted state differs from the current one, not on
        // every frame.
        if( mIsShow == true && bShow == false )
            Hide();
        else if( mIsShow == false && bShow == true )
            Show();

        // The overlap check runs every frame, even while the panel is hidden, so the blind state
        // is always current when the panel reappears.
        if( m_CTargetHeightInfo.ControlRt.Overlaps( m_CTargetMaxHeightInfo.GetMeterInfoRect() ) == true )
            m_CTargetMaxHeightInfo.SetBlind( true );
        else
            m_CTargetMaxHeightInfo.SetBlind( false );
    }
	
    public override void Draw( Material mat )
    {
        base.Draw( mat );
    }
}
