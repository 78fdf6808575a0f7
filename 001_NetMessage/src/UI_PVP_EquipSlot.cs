using UnityEngine;

/// <summary>
/// Lobby slot of an equipped use item (pin or ball): the slot frame, the item's picture and its
/// count; an empty frame while nothing is equipped.
/// </summary>
public class UI_PVP_EquipSlot : GuiControl
{
    protected TexInfo m_ImgSlot = TaiManager.Instance.GetInfo("ios_lobby_item_slot");
    protected NetMessage.eUSEITEM_TYPE m_eType;

    public UI_PVP_EquipSlot(GuiControl parent, NetMessage.eUSEITEM_TYPE eType, TextureMgr.AlignOPT alignOpt, float marginx, float marginy)
    {
        m_eType = eType;
        float w = m_ImgSlot != null ? m_ImgSlot.Width : 100;
        float h = m_ImgSlot != null ? m_ImgSlot.Height : 100;
        Init(parent, TextureMgr.AdjRect(parent, alignOpt, marginx, marginy, w, h));
    }

    public override void Draw(Material mat)
    {
        if (m_ImgSlot != null)
            TextureMgr.Instance.DrawInfo(m_ImgSlot, mRect.x, mRect.y, TextureMgr.AlignOPT.LEFT_TOP);

        InvenUseItem kItem = Singleton<InvenManager>.Instance.GetEquipUse(m_eType);
        if (kItem != null)
        {
            TexInfo kTex = TaiManager.Instance.GetItemTexInfo(kItem.m_iItemID);
            if (kTex != null)
                TextureMgr.Instance.DrawInfo(kTex, mRect.center.x, mRect.center.y, TextureMgr.AlignOPT.CENTER_MID);
            TextureMgr.Instance.DrawFont("font20", mRect.xMax - 8 * SCALE, mRect.yMax - 8 * SCALE, string.Format("x{0}", kItem.m_Inven.itemCount), Color.white, TextureMgr.AlignOPT.RIGHT_BOT);
        }
        base.Draw(mat);
    }
}

public class UI_PVP_PinSlot : UI_PVP_EquipSlot
{
    public UI_PVP_PinSlot(GuiControl parent, TextureMgr.AlignOPT alignOpt, float marginx, float marginy)
        : base(parent, NetMessage.eUSEITEM_TYPE.USEITEM_TYPE_PIN, alignOpt, marginx, marginy)
    {
    }
}

public class UI_PVP_BallSlot : UI_PVP_EquipSlot
{
    public UI_PVP_BallSlot(GuiControl parent, TextureMgr.AlignOPT alignOpt, float marginx, float marginy)
        : base(parent, NetMessage.eUSEITEM_TYPE.USEITEM_TYPE_BALL, alignOpt, marginx, marginy)
    {
    }
}
