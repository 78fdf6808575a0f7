/*
 * Vertical scroll that stacks UI_Notice entries top to bottom and clips drawing to both its
 * grandparent's rectangle and its own.
 */
using UnityEngine;

public class UI_NoticeScroll : GuiScrollY_EX2
{
    public UI_NoticeScroll( GuiControl parent, TextureMgr.AlignOPT alignOpt, float marginx, float marginy,
                   float sizex, float sizey, float pagesize ) 
        : base( parent, alignOpt, marginx, marginy, sizex, sizey, pagesize )
    {
        
    }
    
    public override void Draw( Material mat )
    {
        TextureMgr.Instance.UseMultiClip = true;
        // Pushes both rectangles, so a child is drawn only where it lies inside both. The stack is
        // cleared after drawing so later controls are not clipped.
        TextureMgr.Instance.PushMultiClipRect( Parent.Parent.ControlRt );
        TextureMgr.Instance.PushMultiClipRect( ControlRt );

        base.Draw( mat );
        
        TextureMgr.Instance.ClearMultiClipRect();
        TextureMgr.Instance.UseMultiClip = false;
    }
    
    public override void ResetScrolledControl()
    {
        // reset control height
        mControlHeight = 0.0f;
        // set control position & update child's height
        foreach( UI_Notice child in mChildren )
        {
            // sx : child position x
            float sx = 0.0f;
            if( child.m_pNoticeData != null )
            {
                sx = child.m_pNoticeData.m_rectPos.x;
            }
            
            child.ResetPosition( new Vector2( mRect.x + sx,
                                              mRect.y + mControlHeight + StartY ) );
            mControlHeight += child.ControlRt.height + mHeightOffset;
        }

        mControlHeight += mDummyOffset;

        // image position reset
        if( mScrollImg != null )
        {
            mScrollImg.SetParentPos( StartY );
        }
    }
}
