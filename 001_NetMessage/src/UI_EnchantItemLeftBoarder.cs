/*
 * Left border of the enchant screen. It creates one fixed button and clicks it at once so that
 * button starts selected, and ChildClick keeps only one child marked as clicked.
 */
using gs;
using NetMessage;

public class UI_EnchantItemLeftBoarder : UI_LeftBorder1
{
    public UI_EnchantItemLeftBoarder(GuiControl parent, TextureMgr.AlignOPT alignOpt, float marginx, float marginy, int loopCount)
        : base(parent, alignOpt, marginx, marginy, loopCount)
    {
        /* spare 고정 */
        UI_EnchantItemBtn spare = new UI_EnchantItemBtn(this, TextureMgr.AlignOPT.LEFT_TOP, "", 0f, 65f, 160f, 75f, false);
        spare.ClickAction();
    }

    public override void Draw(UnityEngine.Material mat)
    {
        base.Draw(mat);
    }

    public void ChildClick(Gui2ImgBtn childCtr)
    {
        // Every child is cleared first, so after the loop only childCtr remains marked as clicked.
        foreach (GuiControl child in base.mChildren)
        {
            Gui2ImgBtn childBtn = child as Gui2ImgBtn;
            childBtn.Clicked = false;
        }
        childCtr.Clicked = true;
    }
}
