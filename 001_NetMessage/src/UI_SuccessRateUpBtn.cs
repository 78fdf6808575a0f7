using UnityEngine;

/// <summary>
/// The mix panel's success rate up button: it shows how many success rate up items the player
/// has and chooses (or no longer chooses) one for the next mix.
/// </summary>
public class UI_SuccessRateUpBtn : Gui2ImgBtn
{
    private bool m_bUse;

    public UI_SuccessRateUpBtn(GuiControl parent, TextureMgr.AlignOPT alignOpt, float marginx, float marginy)
        : base(parent, "ios_btn_successrateup_normal", "ios_btn_successrateup_click", alignOpt, marginx, marginy)
    {
    }

    public bool Use
    {
        get { return m_bUse; }
    }

    public InvenUseItem GetItem()
    {
        return Singleton<ItemEffectManager>.Instance.GetEffectItem(NetMessage.eITEM_EFFECT_TYPE.eITEM_EFFECT_TYPE_ENCHANT_SUCCESS_RATE_UP, 0);
    }

    protected override TexInfo GetImgName()
    {
        return m_bUse ? mDownImageName : mImageName;
    }

    public override void Draw(Material mat)
    {
        base.Draw(mat);
        InvenUseItem item = GetItem();
        TextureMgr.Instance.DrawFont("font20", mRect.xMax, mRect.yMax, "x" + (item != null ? item.m_Inven.itemCount : 0), Color.white, TextureMgr.AlignOPT.RIGHT_BOT);
    }

    public override void ClickAction()
    {
        base.ClickAction();
        m_bUse = !m_bUse && GetItem() != null;
    }
}
