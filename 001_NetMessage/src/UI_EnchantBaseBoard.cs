using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Centre board of the enchant screen (enchant, compose, item skill and combine boards derive
/// from it). It fills its parent below the tab row, keeps the material slots in
/// m_MaterialItemUI and runs the effect state IDLE → START_PRE → ING → END: StartEffect moves
/// to ING when the request is sent, EndEffect to END when the answer has been shown, InitEffect
/// back to START_PRE when the selection changes.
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

    /// <summary>Height of the tab row the board leaves free at the top of its parent.</summary>
    public const float TAB_HEIGHT = 60f;

    protected eEFFECT_STATE mEffectState = eEFFECT_STATE.IDLE;

    /// <summary>Material slots in the order of EnchantManager.MaterialItems.</summary>
    protected List<UI_EnchantMaterialItemUI> m_MaterialItemUI = new List<UI_EnchantMaterialItemUI>();

    public UI_EnchantBaseBoard(GuiControl parent)
    {
        Rect prt = parent.ControlRt;
        OriginalInfo info = TextureMgr.AdjRect(prt, TextureMgr.AlignOPT.LEFT_TOP, 0f, TAB_HEIGHT,
            prt.width / SCALE, prt.height / SCALE - TAB_HEIGHT);
        Init(parent, info);
    }

    /// <summary>How many materials the board takes; EnchantManager stops adding at this count.</summary>
    public virtual int MAX_MATERIAL_COUNT
    {
        get { return Singleton<EnchantManager>.Instance.MAX_ENCHANT_INGR_COUNT; }
    }

    public eEFFECT_STATE GetCurrentEffectState()
    {
        return mEffectState;
    }

    /// <summary>The request went out: the board plays its progress effect until the answer.</summary>
    public virtual void StartEffect()
    {
        mEffectState = eEFFECT_STATE.ING;
    }

    /// <summary>The answer's effect is over: the board shows the result.</summary>
    public virtual void EndEffect()
    {
        mEffectState = eEFFECT_STATE.END;
    }

    /// <summary>The selection changed: a shown result gives way to the next try.</summary>
    public virtual void InitEffect()
    {
        if (mEffectState != eEFFECT_STATE.ING)
        {
            mEffectState = eEFFECT_STATE.START_PRE;
        }
        Refresh();
    }

    // The main item the board was last refreshed for: picking one in the inventory refreshes the board.
    private InvenEquipmentItem m_RefreshedMain;

    public override void Update(int timeElapsed)
    {
        base.Update(timeElapsed);
        if (m_RefreshedMain != Singleton<EnchantManager>.Instance.MainItem)
        {
            Refresh();
        }
    }

    public override void Refresh()
    {
        base.Refresh();
        m_RefreshedMain = Singleton<EnchantManager>.Instance.MainItem;
        if (mEffectState == eEFFECT_STATE.IDLE && Singleton<EnchantManager>.Instance.MainItem != null)
        {
            mEffectState = eEFFECT_STATE.START_PRE;
        }
    }
}

/// <summary>
/// One material slot of an enchant board; m_Inven is the item put in it (null when empty).
/// Subclasses lay themselves out in their constructor.
/// </summary>
public class UI_EnchantMaterialItemUI : GuiControl
{
    public InvenEquipmentItem m_Inven;

    public bool IsEmpty()
    {
        return m_Inven == null;
    }
}
