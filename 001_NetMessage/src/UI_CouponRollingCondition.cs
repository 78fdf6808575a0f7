/*
 * Scrolls one randomly chosen coupon condition, formatted with its course index and coupon count,
 * right to left inside a clipped rect. Text narrower than the rect is centred instead of scrolled.
 * Conditions come from the coupon manager's dictionary of lists keyed 0 to 10, and the constructor
 * destroys the control when there is none. Draw records the drawn text's rect, and Update uses
 * that width to choose centring, movement and when to restart.
 */
using UnityEngine;
using System.Collections.Generic;
using NetMessage;

public class UI_CouponRollingCondition : GuiControl {

    public UI_CouponRollingCondition(GuiControl parent, Color color, TextureMgr.AlignOPT alignOpt, float marginx, float marginy, float sizex, float sizey) {
        if (Singleton<CouponManager>.Instance.m_dicCouponCondition == null) {
            Destroy(false);
            return;
        }

        m_CouponCondition = GetRandomCondition();
        
        if (m_CouponCondition == null) {
            Destroy(false);
            return;
        }

        _str = string.Format(Singleton<LocalizedMgr>.Instance.GetLocalText("MAIN_PAGE_NAME_2"), m_CouponCondition.s_courseIdx, m_CouponCondition.s_couponCnt);

        OriginalInfo info = TextureMgr.AdjRect(parent.ControlRt, alignOpt, marginx, marginy, sizex, sizey);
        Init(parent, info);

        m_fontColor = color;

        // Scrolling text starts just past the right edge.
        _movex = mRect.x + mRect.width;
    }

    private float _movex;
    private Rect _strRect;
    
    private string _str = string.Empty;

    private Color m_fontColor = Color.white;

    private CouponCondition m_CouponCondition;

    private CouponCondition GetRandomCondition() {
        CouponCondition result = null;

        List<CouponCondition> list = null;

        int i = 0;

        if (Singleton<CouponManager>.Instance.m_dicCouponCondition == null
            || Singleton<CouponManager>.Instance.m_dicCouponCondition.Count <= 0) {
            return null;
        }

        // Only keys 0 to 10 are tried, because Range with int arguments excludes the upper bound.
        // The loop is entered only when at least one of those keys has a non-empty list.
        bool hasCondition = false;
        for (int k = 0; k < 11 && !hasCondition; k++) {
            hasCondition = Singleton<CouponManager>.Instance.m_dicCouponCondition.ContainsKey(k)
                && Singleton<CouponManager>.Instance.m_dicCouponCondition[k] != null
                && Singleton<CouponManager>.Instance.m_dicCouponCondition[k].Count > 0;
        }
        if (!hasCondition) {
            return null;
        }

        // Keys are drawn at random until one holds a non-empty list; the check above ensures such
        // a key exists, so the loop ends.
        while (result == null) {
            i = UnityEngine.Random.Range(0, 11);
            if (Singleton<CouponManager>.Instance.m_dicCouponCondition.ContainsKey(i) && Singleton<CouponManager>.Instance.m_dicCouponCondition[i] != null) {
                list = Singleton<CouponManager>.Instance.m_dicCouponCondition[i];

                if (list.Count > 0) {
                    // One condition is then picked uniformly from that list.
                    i = UnityEngine.Random.Range(0, list.Count);
                    result = list[i];
                }
            }
        }

        return result;
    }

    public override void Draw(Material mat) {
        base.Draw(mat);


        TextureMgr.Instance.PushClipRect(mRect);
        _strRect = TextureMgr.Instance.DrawFont("font20", _movex, mRect.y, _str, gs.gsColor.Orange, TextureMgr.AlignOPT.LEFT_TOP, 0, 0.83f, true);
        TextureMgr.Instance.PopClipRect();
    }

    public override void Update(int timeElapsed) {
        base.Update(timeElapsed);

        // _strRect has zero width before the first Draw, so the first Update after construction
        // takes this branch.
        if (_strRect.width < mRect.width) {
            _movex = mRect.x + (mRect.width - _strRect.width) / 2;
            return;
        }

        // Restart once the text's right edge is more than one text width past the rect's left
        // edge; e.g. rect x 100 and text width 300 restart when _movex < -500.
        if (_movex + _strRect.width < mRect.x - _strRect.width) {
            // This loop runs only when no condition is held; otherwise the current condition's
            // text is rebuilt.
            while (m_CouponCondition == null) {
                m_CouponCondition = GetRandomCondition();
            }

            _str = string.Format(Singleton<LocalizedMgr>.Instance.GetLocalText("MAIN_PAGE_NAME_2"), m_CouponCondition.s_courseIdx ,m_CouponCondition.s_couponCnt);
            _movex = mRect.x + mRect.width;
        }
        // Moves 0.08 pixels per unit of timeElapsed, with no scaling; e.g. 16 moves 1.28 pixels
        // left.
        _movex -= 0.08f * timeElapsed;
    }
}
