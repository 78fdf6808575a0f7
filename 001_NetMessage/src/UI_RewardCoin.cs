/*
 * Shows a quest reward popup for an amount of coins. Excute runs the base setup, then loads the
 * background and coin textures and builds the confirm and close buttons. Draw uses what Excute
 * prepared: it paints a dimmed screen, the popup, a title, the quest text, the amount with its
 * icon and a grey footer line. Nothing is drawn until real time passes QuestManager's
 * _rewardDelay.
 */
using UnityEngine;

public class UI_RewardCoin : UI_RewardBase
{
    private int _questIndex = 0;
    private int _coin = 0;

    private TexInfo _texBg = null;
    private TexInfo _texCoin = null;

    private bool _overCoin = false;
    public UI_RewardCoin(int coin, int questIndex) : base(questIndex)
    {
        // Keeps the amount for Draw and the quest index for the two buttons built in Excute.
        _coin = coin;
        _questIndex = questIndex;
    }
    public override void Excute()
    {
        base.Excute();

        _texBg = TaiManager.Instance.GetInfo("ios_img_popup_result_bg");
        _texCoin = TaiManager.Instance.GetInfo("ios_img_popup_result_coin");

        // 좌측 버튼	
        leftButton = new UI_RewardConfirm(this, _questIndex, Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_72"), "font30", Color.white,
            TextureMgr.AlignOPT.CENTER_MID, 0.0f - 0.0f, 150f, ConstEHeader.EHTYPE.UI_BUTTON_00, true);
        rightButton = new UI_RewardClose(this, _questIndex, TextureMgr.AlignOPT.CENTER_MID, 260.0f - 0.0f, -170.0f);
    }

    public override void Draw(Material mat)
    {
        // Returning here also skips base.Draw, so the whole popup stays hidden during the delay.
        if (Time.realtimeSinceStartup < Singleton<QuestManager>.Instance._rewardDelay) return;

        float scale = TextureMgr.Instance.SCALE;
        float x = mRect.x + (mRect.width / 2);
        float y = mRect.y + (mRect.height / 2);

        // n0 groups digits and drops decimals, so 12500 reads "    +12,500" under an English
        // culture; the leading spaces widen the drawn text.
        string countStr = string.Format("    +{0:n0}", _coin);
        // Draw Background
        TextureMgr.Instance.DrawSolidRect(0, 0, Screen.width, Screen.height, new Color(0, 0, 0, 0.3f));
        TextureMgr.Instance.DrawInfo(_texBg, x, y, TextureMgr.AlignOPT.CENTER_MID);

        TextureMgr.Instance.DrawFont("font30", x, y - (164 * scale), Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_341"), Color.white, TextureMgr.AlignOPT.CENTER_MID, 0);
        TextureMgr.Instance.DrawFont("font20", x, y - (98 * scale), questDesc, gs.gsColor.Orange, TextureMgr.AlignOPT.CENTER_MID, 0);
        Rect rect = TextureMgr.Instance.DrawFont("font55_Main", x + (21 * scale), (y - (32 * scale)), countStr, Color.white, TextureMgr.AlignOPT.CENTER_MID, 0, 1.3f);

        // The icon is centred on the x of the rectangle that DrawFont returned, so it moves with
        // the width of the count text.
        TextureMgr.Instance.DrawInfo(_texCoin, rect.x, y - (32 * scale), TextureMgr.AlignOPT.CENTER_MID);

        string str = Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_195");
        TextureMgr.Instance.DrawFont("font20", x, y + (78 * scale), str, Color.gray, TextureMgr.AlignOPT.CENTER_MID, 0);
        base.Draw(mat);
    }
}
