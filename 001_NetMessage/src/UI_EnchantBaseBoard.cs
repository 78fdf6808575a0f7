/// <summary>
/// Centre board of the enchant screens. mEffectState follows a try: IDLE until an item is set,
/// START_PRE while ready, ING from StartEffect, END from EndEffect until InitEffect or a new try.
/// MAX_MATERIAL_COUNT is how many material slots the board has.
/// </summary>
public class UI_EnchantBaseBoard : GuiControl
{
    public enum eEFFECT_STATE
    {
        IDLE,
        START_PRE,
        ING,
        END,
    }

    protected eEFFECT_STATE mEffectState = eEFFECT_STATE.IDLE;

    public UI_EnchantBaseBoard(GuiControl parent)
    {
        OriginalInfo info = TextureMgr.AdjRect(parent.ControlRt, TextureMgr.AlignOPT.LEFT_TOP, 0, 0,
            parent.ControlRt.width / SCALE, parent.ControlRt.height / SCALE);
        Init(parent, info);
        mUseGesture = true;
    }

    public eEFFECT_STATE GetCurrentEffectState()
    {
        return mEffectState;
    }

    public virtual int MAX_MATERIAL_COUNT
    {
        get { return 1; }
    }

    public virtual void StartEffect()
    {
        mEffectState = eEFFECT_STATE.ING;
    }

    public virtual void EndEffect()
    {
        mEffectState = eEFFECT_STATE.END;
    }

    public virtual void InitEffect()
    {
        mEffectState = eEFFECT_STATE.START_PRE;
    }
}
