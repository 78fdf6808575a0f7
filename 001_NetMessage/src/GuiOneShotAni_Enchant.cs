/*
 * Plays a one-shot animation and keeps a saved copy of its finish callback so the effect can be
 * replayed. Update steps the frames and fires the callback once at the end, and ResetAni rewinds
 * the frames and re-arms the callback.
 */
using UnityEngine;

public class GuiOneShotAni_Enchant : GuiOneShotAni
{
    protected FuncAfterOneShotAni mFuncAfterAniOrg = null;

    public GuiOneShotAni_Enchant(GuiControl parent, string aniName, Vector2 aniPos, FuncAfterOneShotAni funcAfterAni = null)
        : base(parent, aniName, aniPos, funcAfterAni, false, 0, true)
    {
        mFuncAfterAniOrg = funcAfterAni;
    }

    public override void Update(int timeElapsed)
    {
        if (mAni == null)
            return;

        mAni.ToNext(timeElapsed);

        if(mAni.IsEnd() )
        {
            if (mFuncAfterAni != null)
            {
                mFuncAfterAni();
                mFuncAfterAni = null;
            }
        }
    }

    public virtual void ResetAni()
    {
        mAni.StepBegin();
        mFuncAfterAni = mFuncAfterAniOrg;
    }
}
