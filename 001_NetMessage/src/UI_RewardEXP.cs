/*
 * Experience reward popup. On execute it adds confirm and close buttons, then after the reward
 * delay it draws a dimmed screen, the background, a header, the shortened quest title, the amount
 * with the experience icon and a footer line.
 */
using UnityEngine;
using NetMessage;

public class UI_RewardEXP : UI_RewardBase
{
    /// <summary>
    /// A separate copy of the quest index, because the base's field is private and the buttons need
    /// it.
    /// </summary>
    private int _questIndex;

    private int _exp;

    private TexInfo _texBg;
    private TexInfo _texEXP;

    public UI_RewardEXP(int exp, int questIndex) : base(questIndex)
    {
        _exp = exp;

        _questIndex = questIndex;
    }

    public override void Excute()
    {
        base.Excute();
        
        _texBg = TaiManager.Instance.GetInfo("ios_img_popup_result_bg");
        _texEXP = TaiManager.Instance.GetInfo("ios_img_popup_result_exp");

        leftButton = new UI_RewardConfirm(this, _questIndex, Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_72"), "font30", Color.white, TextureMgr.AlignOPT.CENTER_MID, 0, 150 , ConstEHeader.EHTYPE.LFRIEND_RELEATION_ACCEPT_WHISPER_N1);
		rightButton = new UI_RewardClose(this, _questIndex, TextureMgr.AlignOPT.CENTER_MID, 260, -170);
    }

    public override void Update(int timeElapsed)
    {
        base.Update(timeElapsed);
    }

    public override void Draw(Material mat)
    {

		// Before the delay nothing is drawn, and that includes base.Draw.
		if (Time.realtimeSinceStartup < Singleton<QuestManager>.Instance._rewardDelay)
			return;

		float fScale = TextureMgr.Instance.SCALE;
        float centerX = mRect.x + mRect.width / 2;
        float centerY = mRect.y + mRect.height / 2;

        // n0 adds group separators, and the leading spaces leave room for the icon. An amount of
        // 12500 becomes "    +12,500" with a culture-dependent separator.
        string strExp = string.Format("    +{0:n0}", _exp);

		// Dims the whole screen with 30% black behind the popup.
		TextureMgr.Instance.DrawSolidRect(0, 0, Screen.width, Screen.height, new Color(0,0,0,0.3f));
        TextureMgr.Instance.DrawInfo(_texBg, centerX, centerY, TextureMgr.AlignOPT.CENTER_MID);
        TextureMgr.Instance.DrawFont("font30", centerX, centerY - 164 * fScale, Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_341"),
                                                        Color.white, TextureMgr.AlignOPT.CENTER_MID);
        TextureMgr.Instance.DrawFont("font20", centerX, centerY - 98 * fScale, questDesc,
                                                       gs.gsColor.Orange, TextureMgr.AlignOPT.CENTER_MID);

        Rect expR = TextureMgr.Instance.DrawFont("font55_Main", centerX + 21 * fScale, centerY - 42 * fScale, strExp, Color.white, TextureMgr.AlignOPT.CENTER_MID);

        // The icon is centred on the left edge of the amount's text rect, over the padded spaces.
        TextureMgr.Instance.DrawInfo(_texEXP, expR.x, centerY - 42 * fScale, TextureMgr.AlignOPT.CENTER_MID);

        string content = Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_195");
        TextureMgr.Instance.DrawFont("font20", centerX, centerY + 78 * fScale, content,
                                                        Color.gray, TextureMgr.AlignOPT.CENTER_MID);

        base.Draw(mat);
    }
}
