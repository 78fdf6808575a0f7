/*
 * Full-screen tip overlay for the locker's left panel. It dims the screen lightly. For touch index
 * 1 to 3 it draws a background box and a localized description at a fixed position per index.
 * Index 1 picks its text from the power value passed in. The next touch release tells the left
 * border that the tip has ended and destroys the overlay.
 */
using gs;
using UnityEngine;

public class UI_LockerLeftTip : GuiControl
{
    TexInfo mTouchDescBG;

    int mTouchIndex;
    int mPower;

    public UI_LockerLeftTip(int idx, int power)
    {
        mTouchDescBG = TaiManager.Instance.GetInfo("main_bottom_support_bg");

        mTouchIndex = idx;
        mPower = power;

        // The control's rectangle is the whole canvas, not just the tip box, and it serves as the
        // origin for all the tip offsets.
        var rt = TextureMgr.AdjRect(GuiManager.Instance.Canvas.ControlRt);
        Init(GuiManager.Instance.Canvas, rt);
    }

    public override void Draw(Material mat)
    {
        TextureMgr.Instance.DrawSolidRect(new Rect(0, 0, Screen.width, Screen.height),
            new Color(0, 0, 0, 0.1f));

        DrawTouchDesc();

        base.Draw(mat);
    }

    protected void DrawTouchDesc()
    {
        // Index 0 shows only the dimming, and any index above 3 does the same because no branch
        // matches it.
        if (mTouchIndex == 0)
            return;

        float aScale = TextureMgr.Instance.SCALE;

        if (mTouchIndex == 1)
        {
            // Each index moves the box further down (354, 414, 478 scaled units), with the text 32
            // to 34 units below the box top. The box is stretched 1.7 wide by 2.0 high.
            TextureMgr.Instance.DrawInfo(mTouchDescBG, mRect.x + 62 * aScale, mRect.y + 354 * aScale,
             new Vector2(1.7f, 2.0f), Color.white, TextureMgr.AlignOPT.LEFT_TOP);

            string st = string.Empty;

            int power = mPower;

            // Power bands are below 30, 30 to 79, 80 to 149, 150 to 239, 240 to 349, and 350 or
            // more. For example, power 100 fails the <30 and <80 tests and takes the third text.
            // Negative power falls in the first band.
            if (power < 30)
            {
                st = Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_311");
            }
            else if (power < 80)
            {
                st = Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_312");
            }
            else if (power < 150)
            {
                st = Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_313");
            }
            else if (power < 240)
            {
                st = Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_314");
            }
            else if (power < 350)
            {
                st = Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_315");
            }
            else
            {
                st = Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_316");
            }

            TextureMgr.Instance.DrawFont("font20", mRect.x + 99 * aScale, mRect.y + 388 * aScale,
                    st, Color.white, TextureMgr.AlignOPT.LEFT_MID, 0, 1.0f);
        }
        else if (mTouchIndex == 2)
        {
            TextureMgr.Instance.DrawInfo(mTouchDescBG, mRect.x + 62 * aScale, mRect.y + 414 * aScale,
             new Vector2(1.7f, 2.0f), Color.white, TextureMgr.AlignOPT.LEFT_TOP);

            TextureMgr.Instance.DrawFont("font20", mRect.x + 99 * aScale, mRect.y + 446 * aScale,
                Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_317"), Color.white, TextureMgr.AlignOPT.LEFT_MID, 0, 1.0f);
        }
        else if (mTouchIndex == 3)
        {
            TextureMgr.Instance.DrawInfo(mTouchDescBG, mRect.x + 62 * aScale, mRect.y + 478 * aScale,
              new Vector2(1.7f, 2.0f), Color.white, TextureMgr.AlignOPT.LEFT_TOP);

            TextureMgr.Instance.DrawFont("font20", mRect.x + 99 * aScale, mRect.y + 512 * aScale,
            Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_318"), Color.white, TextureMgr.AlignOPT.LEFT_MID, 0, 1.0f);
        }
    }

    /// <summary>
    /// The left border is notified first, then the overlay is destroyed, and the base handler's
    /// result is returned.
    /// </summary>
    public override bool onTouchUp_1(Vector2 position)
    {
        //설명 제거.
        Singleton<LockerFunctionsManager>.Instance.m_UI_LockerLeftBorder.LockerLeftTipEnd();

        Destroy(false);

        return base.onTouchUp_1(position);
    }
}
