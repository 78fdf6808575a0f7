using UnityEngine;

/// <summary>
/// The club cover box's opening screen: while it is open (Instance) a lucky box answer gives its
/// item here (SetItem) instead of the normal result, and the screen shows the cover won.
/// </summary>
public class UI_ClubCoverGet : GuiControl
{
    public static UI_ClubCoverGet Instance;

    private NetMessage.CHANCEITEM m_Item;
    private TexInfo m_ItemIcon;
    private string m_strName = string.Empty;

    public UI_ClubCoverGet(GuiControl parent)
    {
        Init(parent, TextureMgr.AdjRect(new Rect(0f, 0f, Screen.width, Screen.height)));
        Instance = this;
    }

    public NetMessage.CHANCEITEM Item
    {
        get { return m_Item; }
    }

    public void SetItem(NetMessage.CHANCEITEM item)
    {
        m_Item = item;
        ItemBase itemBase = Singleton<ChanceShopDataManager>.Instance.CHANCEITEMtoItemBase(item);
        if (itemBase != null)
        {
            m_ItemIcon = TaiManager.Instance.GetInfo(gs.gsString.GetItemTextureName(itemBase.m_iID));
            m_strName = Singleton<LocalizedMgr>.Instance.GetLocalText(itemBase.m_strName);
        }
    }

    public override void Draw(Material mat)
    {
        if (m_ItemIcon != null)
        {
            TextureMgr.Instance.DrawInfo(m_ItemIcon, mRect.center.x, mRect.center.y, TextureMgr.AlignOPT.CENTER_MID);
        }
        TextureMgr.Instance.DrawFont("font30", mRect.center.x, mRect.center.y + 80f * SCALE, m_strName, Color.white, TextureMgr.AlignOPT.CENTER_TOP);
        base.Draw(mat);
    }

    public override void onDestroy()
    {
        if (Instance == this)
        {
            Instance = null;
        }
        base.onDestroy();
    }
}
