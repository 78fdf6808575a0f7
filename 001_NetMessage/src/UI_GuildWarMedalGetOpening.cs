/*
 * Plays a short medal animation on a timeline kept as a running total of Update's timeElapsed.
 * Until 1500, the medal grows from nothing to twice its size. From 1500 to 2500, it shrinks back
 * towards normal size and slides towards a point up and to the left. From 2500 on, it shrinks to
 * zero and turns transparent. Draw only renders the medal at its current position, scale and
 * colour.
 */
using System;
using UnityEngine;

public class UI_GuildWarMedalGetOpening : GuiControl
{
    bool mMovingEnd = false;
    int mForCheckTime = 0;

    float mTargetX = 0.0f;
    float mTargetY = 0.0f;

    Vector2 mVecOrgPos;
    Vector2 mVecDir;
    Vector2 mVecTargetPos;

    const float CONST_MAX_SCALE = 2f;
    /// <summary>
    /// Field initializers run before the constructor body, so the texture is already there when the
    /// constructor sizes the control from it.
    /// </summary>
    TexInfo mMovementMedal = TaiManager.Instance.GetInfo("ios_guild_medal_vs_01");
    float mScale = 1f;
    Color mColor;

    float mSpeed = 1000.0f;

    public UI_GuildWarMedalGetOpening(GuiControl parent)
    {
        OriginalInfo oinfo = TextureMgr.AdjRect(parent, TextureMgr.AlignOPT.CENTER_MID, 0, 0, mMovementMedal.Width, mMovementMedal.Height);
        Init(parent, oinfo);

        // The scale starts at zero, so the medal stays invisible until the first Update grows it.
        mScale = 0.0f;
        mTargetX = -184f * GuiControl.SCALE;
        mTargetY = -240f * GuiControl.SCALE;

        // The medal starts 50 scaled pixels left of and 100 below the control's centre. The target
        // is 184 left of and 240 above the centre.
        mVecOrgPos = new Vector2(mRect.center.x - 50f * GuiControl.SCALE, mRect.center.y + 100f * GuiControl.SCALE);
        mVecTargetPos = new Vector2(mRect.center.x + mTargetX, mRect.center.y + mTargetY);
        mVecDir = mVecTargetPos - mVecOrgPos;
        mVecDir.Normalize();

        mColor = new Color(1f, 1f, 1f, 1f);
    }

    public override void Update(int timeElapsed)
    {
        if (mForCheckTime < 1500)
        {
            if (CONST_MAX_SCALE > mScale)
            {
                // The scale grows at 4 per second of frame time. At 60 fps that is about 0.067 a
                // frame, so it reaches 2 in roughly half a second. One frame may overshoot 2, and
                // the next branch clamps it.
                mScale += Time.deltaTime * 4f;
            }
            else if (CONST_MAX_SCALE < mScale)
            {
                mScale = CONST_MAX_SCALE;
            }
        }
        else if (mForCheckTime >= 1500 && mForCheckTime < 2500)
        {
            // The scale shrinks at 6 per second, but only while it is above 1, so it settles at or
            // just under 1 in this phase.
            if (1f < mScale)
            {
                mScale -= Time.deltaTime * 6f;
            }
            if (0f >= mScale)
            {
                mScale = 0f;
                mColor.a = 0f;
            }
            // The position moves 20 units per Update, with no frame-time or SCALE factor.
            // MoveTowards stops exactly on the target and does not overshoot.
            mVecOrgPos = Vector2.MoveTowards(mVecOrgPos, mVecTargetPos, 20f);
        }
        else if (mForCheckTime >= 2500)
        {
            // Here the shrink has no lower bound of 1, so the medal vanishes, and alpha is zeroed
            // once the scale reaches 0.
            mScale -= Time.deltaTime * 6f;
            if (0f >= mScale)
            {
                mScale = 0f;
                mColor.a = 0f;
            }
        }
        // The time is added after the phase checks, so the first Update always runs the growth
        // phase with a time of 0.
        mForCheckTime += timeElapsed;
    }

    public override void Draw(Material mat)
    {
        TextureMgr.Instance.DrawInfo(mMovementMedal,
            new Vector2(mVecOrgPos.x, mVecOrgPos.y), 
            new Vector2(mScale, mScale), mColor, TextureMgr.AlignOPT.CENTER_MID);
    }
}
