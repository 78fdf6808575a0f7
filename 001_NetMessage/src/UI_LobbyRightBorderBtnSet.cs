/// <summary>
/// A fixed 464 by 60 control placed at the parent's chosen corner; its constructor selects lobby
/// tab 0 through LobbyActionMgr. BtnClick treats each child as a Gui2ImgBtn, clears Clicked on all
/// of them, then marks only the given button.
/// </summary>
public class UI_LobbyRightBorderBtnSet : GuiControl
{
    public UI_LobbyRightBorderBtnSet(GuiControl parent, TextureMgr.AlignOPT alignOpt, float marginx, float marginy)
    {
        OriginalInfo parentRt = TextureMgr.AdjRect(parent.ControlRt, alignOpt, marginx, marginy, 464.0f, 60.0f);

        Init(parent, parentRt);

        UnityEngine.Color normalColor = new UnityEngine.Color(1.0f, 0.6f, 0.0f, 1.0f);
        float width = 55.0f;

        LobbyActionMgr.Instance.ClickActionTapBtn(0);
    }

    public void BtnClick(Gui2ImgBtn clickedBtn)
    {
        foreach (Gui2ImgBtn kChild in mChildren)
        {
            var btn = kChild;
            btn.Clicked = false;
        }

        clickedBtn.Clicked = true;
    }
}
