/*
 * Base class for lobby icon buttons that adds a localized label inside the bottom of the button.
 * The label is centred, 22 scaled units above the bottom edge, at 0.8 font scale. The key is
 * stored at construction and localized on every draw, so a language change shows on the next
 * frame.
 */
using UnityEngine;

public class UI_MainLobbyIconBase : Gui2ImgBtn
{
    protected string m_strIconText = string.Empty;

    public UI_MainLobbyIconBase(GuiControl parent, string normalImg, string clickedImg, string IconText, TextureMgr.AlignOPT alignOpt, float marginx, float marginy, ConstEHeader.EHTYPE eType = ConstEHeader.EHTYPE.MainRank2)
        : base(parent, normalImg, clickedImg, alignOpt, marginx, marginy, eType, 1f)
    {
        m_strIconText = IconText;
    }

    public override void Draw(Material mat)
    {
        base.Draw(mat);

        float scale = TextureMgr.Instance.SCALE;

        string strLocal = Singleton<LocalizedMgr>.Instance.GetLocalText(m_strIconText);

		TextureMgr.Instance.DrawFont("font20", mRect.center.x, mRect.yMax - 22f * scale, strLocal, Color.white, TextureMgr.AlignOPT.CENTER_MID, 0, 0.8f);
    }
}
