/*
 * A clipped, vertically scrolling panel of 22 shop buttons, where ScrollHelper decides which range
 * of children is visible and at what offset. Update advances the helper, then places and updates
 * only the children from DrawStartIndex up to DrawEndIndex. Draw and FindControl walk the same
 * range, so scrolled-out children are neither drawn nor hit-tested. Dragging scrolls by the
 * vertical delta, a tap halts the scroll animation, and lifting the finger re-enables it.
 */
using UnityEngine;

public class GuiScrollBtns : GuiControl
{
    protected ScrollHelper mScrollHelper;

    public GuiScrollBtns(GuiControl parent
                                , TextureMgr.AlignOPT alignOpt
                                , float marginx, float marginy
                                , float sizex, float sizey)
	{
        // The panel rectangle is computed relative to the parent's rectangle and the alignment
        // before Init receives it.
        OriginalInfo kOri = TextureMgr.AdjRect(parent.ControlRt, alignOpt, marginx, marginy, sizex, sizey);
        Init(parent, kOri);

        // input setting
        mUseGesture = true;

        // scroll helper setting
        mScrollHelper = new ScrollHelper();
        mUseClipRect = true;
        mScrollHelper.Setup(1, mRect.height, (int)(100 * TextureMgr.Instance.SCALE));

        // Update, Draw and FindControl index mChildren by the helper's draw range, so the children
        // have to sit in mChildren in the same order in which they are added to the helper here.
        for (int i = 0; i < 22; ++i)
        {
            mScrollHelper.AddControl(new UI_ShopSpecialBtn(this, "ios_btn_shoplist_normal", "ios_btn_shoplist_click", TextureMgr.AlignOPT.LEFT_TOP, 0, 0 , ConstEHeader.EHTYPE.EH_UNKNOWN, null));
        }
	}

    /// <summary>
    /// 컨트롤 찾기
    /// </summary>
    public override GuiControl FindControl(Vector2 pos)
    {
        // A hidden panel or a point outside it returns null so the search moves on elsewhere. A
        // hit inside with no child under it returns this panel, so it can still receive the drag.
        if (!mIsShow || !IsContains(pos))
            return null;

        for (int i = mScrollHelper.DrawStartIndex; i < mScrollHelper.DrawEndIndex; ++i)
        {
            GuiControl con = mChildren[i].FindControl(pos);
            if (con != null)
                return con;
        }

        return this;
    }	
	
	/// <summary>
	/// 컨트롤 update
	/// </summary>
	public override void Update(int timeElapsed)
	{
        // scroll helper update
        mScrollHelper.Update(timeElapsed);

        for (int i = mScrollHelper.DrawStartIndex; i < mScrollHelper.DrawEndIndex; ++i)
		{
            // position update
            mChildren[i].ResetPosition(new Vector2(mRect.x + (i % mScrollHelper.CountPerLine) * 80 + 5
                                                    , mRect.y + mScrollHelper.ControlDrawStartPos(i)));

            // child control - update
            mChildren[i].Update(timeElapsed);
		}
	}

	/// <summary>
	/// 컨트롤 draw
	/// </summary>
	public override void Draw(Material mat)
	{
        // 배경
        TextureMgr.Instance.DrawSolidRect(mRect, mControlColor);

        // child control - draw
        for (int i = mScrollHelper.DrawStartIndex; i < mScrollHelper.DrawEndIndex; ++i)
            mChildren[i].Draw(mat);		
	}
    public override bool onTap_1(Vector2 position)
    {
        // 스크롤 중간 멈춤
        mScrollHelper.SetAniState(false);

        return true;
    }

    /// <summary>
    /// Only the vertical component of the drag moves the scroll.
    /// </summary>
    public override bool onDrag_1(Gesture_1drag h) 
    {
        mScrollHelper.Move((int)h.Delta.y);

        return true;
    }

    public override bool onTouchUp_1(Vector2 position)
    {
        // 손을 떼면 스크롤 상태 값
        mScrollHelper.SetAniState(true);
        return true;
    }
}
