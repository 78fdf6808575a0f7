/*
 * Friend-bar button that sizes itself to its background image at the parent's top-left. After the
 * base draw it adds a localized label and an add-friend icon placed from where that label ended
 * up.
 */
using UnityEngine;

public class UI_MainFriendAdd : Gui2ImgBtn
{
    private TexInfo m_texAddIcon;

    public UI_MainFriendAdd(GuiControl parent):base(parent, "tour_ranking_title_friendbar" , "tour_ranking_title_friendbar_on" ,TextureMgr.AlignOPT.LEFT_TOP, 0 ,0, ConstEHeader.EHTYPE.E_FriendScene, 1.0f)
    {
        OriginalInfo oriNameInfo = TextureMgr.AdjRect(parent, TextureMgr.AlignOPT.LEFT_TOP, 0f, 0f, (float)mImageName.Width, (float)mImageName.Height);
        Init(parent, oriNameInfo);

        m_texAddIcon = TaiManager.Instance.GetTexInfo("ios_icon_friendadd_normal");
    }

    public override void Draw (Material mat)
    {
        float scale = TextureMgr.Instance.SCALE;
        base.Draw(mat);

        Rect rt = TextureMgr.Instance.DrawFont("font30", mRect.x + mRect.width * 0.5f + 25f * scale, mRect.y + mRect.height * 0.5f, Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_618"), 
            gs.gsColor.Orange, TextureMgr.AlignOPT.CENTER_MID, 0, 0.8f);
        // The icon is positioned from the rect DrawFont returned, so it must be drawn after the
        // label and sits 3 scaled pixels left of the label's left edge.
        TextureMgr.Instance.DrawInfo(m_texAddIcon, rt.x - 3f * scale, mRect.y + 5f * scale, TextureMgr.AlignOPT.RIGHT_TOP);
    }
}
