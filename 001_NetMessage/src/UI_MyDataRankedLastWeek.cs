/*
 * Row-sized button that draws only a centered localized text, without the base background draw,
 * and ignores clicks. Its normal and pressed images are the same, and it sizes itself to that
 * image at the parent's top-left.
 */
using UnityEngine;

public class UI_MyDataRankedLastWeek : Gui2ImgBtn {
    public UI_MyDataRankedLastWeek(GuiControl parent):base(parent, "ios_btn_main_ranking_list_normal" , "ios_btn_main_ranking_list_normal" ,TextureMgr.AlignOPT.LEFT_TOP, 0 ,0, ConstEHeader.EHTYPE.E_LobbyChatPopUi, 1.0f)
    {
        OriginalInfo oriNameInfo = TextureMgr.AdjRect(parent, TextureMgr.AlignOPT.LEFT_TOP, 0f, 0f, (float)mImageName.Width, (float)mImageName.Height);
        Init(parent, oriNameInfo);
    }

    public override void Draw (Material mat)
    {
        TextureMgr.Instance.DrawFont("font30", mRect.x + mRect.width * 0.5f, mRect.y + mRect.height * 0.5f, Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_676"),
            Color.white, TextureMgr.AlignOPT.CENTER_MID);
    }

    public override void ClickAction ()
    {
    }
}
