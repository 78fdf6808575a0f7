/*
 * Shows a quest reward popup for a GP amount. Excute prepares the background, the GP icon and the
 * confirm and close buttons after base setup. Draw paints them around the centre of mRect once
 * real time passes QuestManager's _rewardDelay.
 */
using UnityEngine;

public class UI_RewardGp : UI_RewardBase
{
    private int _questIndex = 0;
    private int _gp = 0;

    private TexInfo _texBg = null;
    private TexInfo _texGp = null;

    private bool _overCoin = false;
    public UI_RewardGp(int gp, int questIndex) : base(questIndex)
    {
        // GP amount shown with a plus sign; the quest index is passed on to both buttons.
        _gp = gp;
        _questIndex = questIndex;
    }
    public override void Excute()
    {
        base.Excute();

        _texBg = TaiManager.Instance.GetInfo("ios_img_popup_result_bg");
        _texGp = TaiManager.Instance.GetInfo("ios_img_popup_result_gp");

        // 좌측 버튼	
        leftButton = new UI_RewardConfirm(this, _questIndex, Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_72"), "font30", Color.white,
            TextureMgr.AlignOPT.CENTER_MID, 0.0f - 0.0f, 150f, ConstEHeader.EHTYPE.UI_BUTTON_00, true);
        rightButton = new UI_RewardClose(this, _questIndex, TextureMgr.AlignOPT.CENTER_MID, 260.0f - 0.0f, -170.0f);
    }

    public override void Draw(Material mat)
    {
        // Draw is skipped entirely, base.Draw included, while the reward delay has not yet
        // elapsed.
        if (Time.realtimeSinceStartup < Singleton<QuestManager>.Instance._rewardDelay) return;

        float scale = TextureMgr.Instance.SCALE;

        float x = mRect.x + (mRect.width / 2);
        float y = mRect.y + (mRect.height / 2);

        // Four leading spaces plus n0 formatting give, for 2500, "    +2,500" in an English
        // culture.
        string countStr = string.Format("    +{0:n0}", _gp);
        // Draw Background
        TextureMgr.Instance.DrawSolidRect(0, 0, Screen.width, Screen.height, new Color(0, 0, 0, 0.3f));
        TextureMgr.Instance.DrawInfo(_texBg, x, y, TextureMgr.AlignOPT.CENTER_MID);

        TextureMgr.Instance.DrawFont("font30", x, y - (164 * scale), Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_341"), Color.white, TextureMgr.AlignOPT.CENTER_MID, 0);
        TextureMgr.Instance.DrawFont("font20", x, y - (98 * scale), questDesc, gs.gsColor.Orange, TextureMgr.AlignOPT.CENTER_MID, 0);

        // This uses a 42-unit upward offset where the coin and drink popups use 32, so with SCALE
        // 1.5 the row sits 63 px above centre.
        Rect rect = TextureMgr.Instance.DrawFont("font55_Main", x + (21 * scale), (y - (42 * scale)), countStr, Color.white, TextureMgr.AlignOPT.CENTER_MID, 0, 1.3f);
        // The icon follows the drawn text: it is centred at the x that DrawFont reports for the
        // count's rectangle.
        TextureMgr.Instance.DrawInfo(_texGp, rect.x, y - (42 * scale), TextureMgr.AlignOPT.CENTER_MID);

        string str = Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_195");
        TextureMgr.Instance.DrawFont("font20", x, y + (78 * scale), str, Color.gray, TextureMgr.AlignOPT.CENTER_MID, 0);
        base.Draw(mat);
    }

    /// <summary>
    /// Adds nothing to the base teardown.
    /// </summary>
    public override void onDestroy()
    {
        base.onDestroy();
    }
}
