/*
 * Shows a quest reward popup for a heart amount, using the shared result background and an icon
 * loaded in Excute. Excute also builds a confirm button and a close button, both tied to the quest
 * index. Draw shows the amount with the icon beside it, but only after QuestManager's _rewardDelay
 * time.
 */
using UnityEngine;

public class UI_RewardHeart : UI_RewardBase
{
    private int _questIndex = 0;
    private int _heart = 0;

    private TexInfo _texBg = null;
    private TexInfo _texHeart= null;

    private bool _overCoin = false;
    public UI_RewardHeart(int heart, int questIndex) : base(questIndex)
    {
        // Heart count for the "+n" label; the quest index is stored for the buttons.
        _heart = heart;
        _questIndex = questIndex;
    }
    public override void Excute()
    {
        base.Excute();

        _texBg = TaiManager.Instance.GetInfo("ios_img_popup_result_bg");
        // The icon comes from the same texture name the drink popup uses.
        _texHeart = TaiManager.Instance.GetInfo("ios_img_popup_result_drink");

        // 좌측 버튼	
        leftButton = new UI_RewardConfirm(this, _questIndex, Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_72"), "font30", Color.white,
            TextureMgr.AlignOPT.CENTER_MID, 0.0f - 0.0f, 150f, ConstEHeader.EHTYPE.UI_BUTTON_00, true);
        rightButton = new UI_RewardClose(this, _questIndex, TextureMgr.AlignOPT.CENTER_MID, 260.0f - 0.0f, -170.0f);
    }

    public override void Draw(Material mat)
    {
        // While the current real time is below the delay, the frame draws nothing.
        if (Time.realtimeSinceStartup < Singleton<QuestManager>.Instance._rewardDelay) return;

        float scale = TextureMgr.Instance.SCALE;
        float x = mRect.x + (mRect.width / 2);
        float y = mRect.y + (mRect.height / 2);

        // For 10000 hearts this renders "    +10,000" under English number formatting.
        string countStr = string.Format("    +{0:n0}", _heart);
        // Draw Background
        TextureMgr.Instance.DrawSolidRect(0, 0, Screen.width, Screen.height, new Color(0, 0, 0, 0.3f));
        TextureMgr.Instance.DrawInfo(_texBg, x, y, TextureMgr.AlignOPT.CENTER_MID);

        TextureMgr.Instance.DrawFont("font30", x, y - (164 * scale), Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_341"), Color.white, TextureMgr.AlignOPT.CENTER_MID, 0);
        TextureMgr.Instance.DrawFont("font20", x, y - (98 * scale), questDesc, gs.gsColor.Orange, TextureMgr.AlignOPT.CENTER_MID, 0);
        // The count is drawn at 1.3 in font55_Main, 21 scaled units right of centre and 42 above
        // it.
        Rect rect = TextureMgr.Instance.DrawFont("font55_Main", x + (21 * scale), (y - (42 * scale)), countStr, Color.white, TextureMgr.AlignOPT.CENTER_MID, 0, 1.3f);

        // The icon's x comes from the returned text rectangle, keeping it in step with the count's
        // width.
        TextureMgr.Instance.DrawInfo(_texHeart, rect.x, y - (42 * scale), TextureMgr.AlignOPT.CENTER_MID);

        string str = Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_195");
        TextureMgr.Instance.DrawFont("font20", x, y + (78 * scale), str, Color.gray, TextureMgr.AlignOPT.CENTER_MID, 0);
        base.Draw(mat);
    }
}
