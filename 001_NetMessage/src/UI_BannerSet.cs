/*
 * Horizontal scroller with one UI_BannerBtn per banner; BannerManager drives its automatic page
 * turns, and each settled scroll reports the page back.
 */
using UnityEngine;
using System.Collections.Generic;

public class UI_BannerSet : GuiScrollX_EX1
{
    public UI_BannerSet(GuiControl parent, TextureMgr.AlignOPT alignOpt, float marginx, float marginy, float sizex, float sizey, float pagesize)
        :
        base(parent, alignOpt, marginx, marginy, sizex, sizey, pagesize)
    {
        // BannerManager.Parse must run first, because ListBanners is null until then.
        List<BannerData> listBanners = Singleton<BannerManager>.Instance.ListBanners;

        foreach (BannerData data in listBanners)
        {
            UI_BannerBtn btn = new UI_BannerBtn(this, data);
        }

        Singleton<BannerManager>.Instance.ScrollControl = this;
    }

    public virtual bool LeftPageMove()
    {
        if (mAniState)
            return false;

        // The page does not move during an animation or on the last page; otherwise the start
        // offset moves 10 units and mMovePage is set from StartX over the page size.
        if (mCurPage >= mChildren.Count - 1)
            return false;

        mAniState = true;
        mIsOnePageMove = true;
        mIsRightMove = false;

        mPreStartX = mStartX;
        mStartX -= 10;
        mMovePage = -(int)(StartX / mPageSize);

        return true;
    }

    protected override void ResetScrolledControl()
    {
        base.ResetScrolledControl();

        // Sending mCurPage back resets BannerManager's index and timer, so a manual swipe restarts
        // the countdown on the page now shown.
        Singleton<BannerManager>.Instance.ResetPage(mCurPage);
    }
}
