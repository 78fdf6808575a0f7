/*
 * Right-hand border for friend recommendations. Its scroll list is 100 pixels shorter and 100
 * lower than the other borders', leaving room for a search box with a find button and a dimmed
 * caption. Opening the border creates the user-search text field only while the friend UI state is
 * RECOMMEND, and closing it destroys that field.
 */
using UnityEngine;
using UI_FriendFindBtn = UI_FriendFindBtn2;

public class UI_FriendRightRecommend : UI_FriendRight
{
    private TexInfo _texFindWindow;

    public UI_FriendRightRecommend(GuiControl parent, TextureMgr.AlignOPT alignOpt, float marginx, float marginy, int loopCount)
        : base(parent, alignOpt, marginx, marginy, loopCount)
    {
        float sCALE = TextureMgr.Instance.SCALE;
        mInfo1 = TaiManager.Instance.GetInfo("ios_img_shop_bg_new06_78%");
        // RemoveToggle is cleared each time this border is built.
        Singleton<FriendManager>.Instance.RemoveToggle = false;
        CreateChildControl();
    }

    protected void CreateChildControl()
    {
        float sCALE = TextureMgr.Instance.SCALE;
        UI_FriendScroll uI_FriendScroll = new UI_FriendScroll(this, TextureMgr.AlignOPT.LEFT_TOP, 88f, 189f, 680f, 300f, 100f);
        uI_FriendScroll.ScrollImg = new GuiScrollImgY(this, TextureMgr.AlignOPT.LEFT_TOP, 770f, 189f, 10f, 300f, uI_FriendScroll.ControlRt.height);
        _texFindWindow = TaiManager.Instance.GetInfo("ios_img_friend_searchbg");
        new UI_FriendFindBtn(this, TextureMgr.AlignOPT.LEFT_TOP, 560f, 33f);
    }

    public override void ActionOpenAni()
    {
        base.ActionOpenAni();
        if (Singleton<FriendManager>.Instance.CurFriendUiState == FriendManager.eFriendState.RECOMMEND)
        {
            // The third argument is 16 scaled by OldY over the screen height and truncated to int,
            // e.g. 16 / 640 * 1280 = 32 for a 640-pixel screen with OldY 1280.
            Singleton<FriendManager>.Instance.UserFindControl = new UI_XcodeTextFieldForFindUser(this, string.Empty, (int)(16f / (float)Screen.height * TextureMgr.Instance.OldY), TextureMgr.AlignOPT.LEFT_TOP, 147f, 50f, 399f, 68f);
        }
    }

    public override void CloseBoarder()
    {
        base.CloseBoarder();
        if (Singleton<FriendManager>.Instance.UserFindControl != null)
        {
            Singleton<FriendManager>.Instance.UserFindControl.Destory();
        }
    }

    protected override void ActionCloseAni()
    {
        base.ActionCloseAni();
    }

    public override void Draw(Material mat)
    {
        float sCALE = TextureMgr.Instance.SCALE;
        base.Draw(mat);
        TextureMgr.Instance.DrawInfo(_texFindWindow, new Vector2(mRect.x + 77f * sCALE, mRect.y + 33f * sCALE), TextureMgr.AlignOPT.LEFT_TOP);
        string text = Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_282");
        // The caption is drawn at half alpha, 120 scaled pixels down, between the search box and
        // the list starting at 189.
        TextureMgr.Instance.DrawFont("font30", mRect.x + mRect.width / 2f, mRect.y + 120f * sCALE, text, new Color(1f, 1f, 1f, 0.5f), TextureMgr.AlignOPT.CENTER_TOP, 0, 0.8f);
    }
}
