/*
 * A title-bar heart counter that also opens the drink in-app store. While it exists it sets
 * MoneyActionMgr.HeartPosSelectGameBoard to true, and onDestroy sets it back to false. Draw prints
 * MoneyActionMgr.DrawHeart right-aligned, 40 scaled pixels in from the right edge.
 */
using UnityEngine;


public class UI_SelectGameHeart : Gui2ImgBtn
{
    public UI_SelectGameHeart(GuiControl parent, TextureMgr.AlignOPT alignOpt, float marginx, float marginy)
        : base(parent, "ios_img_titlebar_drinkbg", "ios_img_titlebar_drinkbg", alignOpt, marginx, marginy, ConstEHeader.EHTYPE.EHTYPE_NONE_MENU_BACKKEY, 1f)
    {
        float scale = TextureMgr.Instance.SCALE;

        // The animation is placed 20 scaled pixels in from the right edge and vertically centred
        // on the button.
        UIManager.Instance.CreateUIAni(this, "TinyAni/cash+_S", AnchorPresets.TopLeft, new Vector2(mRect.x + mRect.width - 20 * scale, mRect.y + mRect.height / 2));

        Singleton<MoneyActionMgr>.Instance.HeartPosSelectGameBoard = true;
    }

    public override void Draw(Material mat)
    {
        float scale = TextureMgr.Instance.SCALE;
        base.Draw(mat);
        TextureMgr.Instance.DrawFont("font30_Main", mRect.x + mRect.width - 40 * scale, mRect.y + mRect.height / 2, Singleton<MoneyActionMgr>.Instance.DrawHeart.ToString(), Color.white, TextureMgr.AlignOPT.RIGHT_MID, 0, 0.9f, true);
    }

    public override void ClickAction()
    {
        // 다운로딩 시퀀스를 실행중이라면 실행 불가능
        // 튜토리얼 도중엔 실행 불가능
        if( SingletonMonoBehaviour<BundleManager>.Instance.IsAddDownloader()
            || CSceneMgr.Instance.CurrentScene.SceneResourceName == "TutorialMainMenu")
        {
            return;
        }

        Singleton<InAppManager>.Instance.InAppOpen(InAppData.eCategory.CATEGORY_DRINK);
        base.ClickAction();
    }

    public override void onDestroy()
    {
        Singleton<MoneyActionMgr>.Instance.HeartPosSelectGameBoard = false;
        base.onDestroy();
    }
}
