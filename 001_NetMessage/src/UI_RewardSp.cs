/*
 * Shows a quest reward popup for an SP amount, using the cash result icon. Excute runs the base
 * setup and then loads the textures and builds the confirm and close buttons. Draw paints the
 * overlay, popup, texts, the "+n" amount and the icon, once real time reaches QuestManager's
 * _rewardDelay.
 */
using UnityEngine;

public class UI_RewardSp : UI_RewardBase
{
    private int _questIndex = 0;
    private int _sp = 0;

    private TexInfo _texBg = null;
    private TexInfo _texSp = null;

    private bool _overCoin = false;
    public UI_RewardSp(int sp, int questIndex) : base(questIndex)
    {
        // SP amount to display; the quest index goes to the confirm and close buttons.
        _sp = sp;
        _questIndex = questIndex;
    }
    public override void Excute()
    {
        base.Excute();

        _texBg = TaiManager.Instance.GetInfo("ios_img_popup_result_bg");
        _texSp = TaiManager.Instance.GetInfo("ios_img_popup_result_cash");

        // 좌측 버튼	
        leftButton = new UI_RewardConfirm(this, _questIndex, Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_72"), "font30", Color.white,
            TextureMgr.AlignOPT.CENTER_MID, 0.0f - 0.0f, 150f, ConstEHeader.EHTYPE.UI_BUTTON_00, true);
        rightButton = new UI_RewardClose(this, _questIndex, TextureMgr.AlignOPT.CENTER_MID, 260.0f - 0.0f, -170.0f);
    }

    public override void Draw(Material mat)
    {
        // Nothing, base.Draw included, is drawn before the delay time.
        if (Time.realtimeSinceStartup < Singleton<QuestManager>.Instance._rewardDelay) return;

        float scale = TextureMgr.Instance.SCALE;

        float x = mRect.x + (mRect.width / 2);
        float y = mRect.y + (mRect.height / 2);

        // Grouped without decimals: 50000 becomes "    +50,000" under English formatting.
        string countStr = string.Format("    +{0:n0}", _sp);
        // Draw Background
        TextureMgr.Instance.DrawSolidRect(0, 0, Screen.width, Screen.height, new Color(0, 0, 0, 0.3f));
        TextureMgr.Instance.DrawInfo(_texBg, x, y, TextureMgr.AlignOPT.CENTER_MID);

        TextureMgr.Instance.DrawFont("font30", x, y - (164 * scale), Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_341"), Color.white, TextureMgr.AlignOPT.CENTER_MID, 0);

        TextureMgr.Instance.DrawFont("font20", x, y - (98 * scale), questDesc, gs.gsColor.Orange, TextureMgr.AlignOPT.CENTER_MID, 0);
        // The count row is 42 scaled units above centre, and its returned rectangle gives the
        // icon's x position.
        Rect rect = TextureMgr.Instance.DrawFont("font55_Main", x + (21 * scale), (y - (42 * scale)), countStr, Color.white, TextureMgr.AlignOPT.CENTER_MID, 0, 1.3f);


        TextureMgr.Instance.DrawInfo(_texSp, rect.x, y - (42 * scale), TextureMgr.AlignOPT.CENTER_MID);

        string str = Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_195");
        TextureMgr.Instance.DrawFont("font20", x, y + (78 * scale), str, Color.gray, TextureMgr.AlignOPT.CENTER_MID, 0);
        base.Draw(mat);
    }
}
