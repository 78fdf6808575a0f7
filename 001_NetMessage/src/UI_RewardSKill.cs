/*
 * Shows a quest reward popup for a skill. Excute builds the skill's texture name from a table of
 * name heads and loads it along with the background, then creates the confirm and close buttons.
 * Draw paints a dimmed screen, the popup, the texts and the skill picture at 0.8 scale. It waits
 * until QuestManager's _rewardDelay has passed.
 */
using UnityEngine;

public class UI_RewardSKill : UI_RewardBase
{
    private int _questIndex = 0;
    private int _skillIndex = 0;

    private TexInfo _texBg = null;
    private TexInfo _texSkill = null;

    private bool _overCoin = false;
    public UI_RewardSKill(int skillIndex, int questIndex) : base(questIndex)
    {
        // The skill index selects an entry in SKILLIMAGENAMEHEADBIG, so it must be within that
        // table's range.
        _skillIndex = skillIndex;
        _questIndex = questIndex;
    }
    public override void Excute()
    {
        base.Excute();

        _texBg = TaiManager.Instance.GetInfo("ios_img_popup_result_bg");

        // 스킬 이미지 
        string strSkill = gs.CConst.SKILLIMAGENAMEHEADBIG[_skillIndex] + "_normal";
        _texSkill = TaiManager.Instance.GetInfo(strSkill);

        // 좌측 버튼	
        leftButton = new UI_RewardConfirm(this, _questIndex, Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_72"), "font30", Color.white,
            TextureMgr.AlignOPT.CENTER_MID, 0.0f - 0.0f, 150f, ConstEHeader.EHTYPE.UI_BUTTON_00, true);
        rightButton = new UI_RewardClose(this, _questIndex, TextureMgr.AlignOPT.CENTER_MID, 260.0f - 0.0f, -170.0f);
    }

    public override void Draw(Material mat)
    {
        // Returning early also keeps base.Draw from running during the delay.
        if (Time.realtimeSinceStartup < Singleton<QuestManager>.Instance._rewardDelay) return;

        float scale = TextureMgr.Instance.SCALE;
        float x = mRect.x + (mRect.width / 2);
        float y = mRect.y + (mRect.height / 2);

        // Draw Background
        TextureMgr.Instance.DrawSolidRect(0, 0, Screen.width, Screen.height, new Color(0, 0, 0, 0.3f));
        TextureMgr.Instance.DrawInfo(_texBg, x, y, TextureMgr.AlignOPT.CENTER_MID);
        TextureMgr.Instance.DrawFont("font30", x, y - (164 * scale), Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_341"), Color.white, TextureMgr.AlignOPT.CENTER_MID, 0);

        TextureMgr.Instance.DrawFont("font20", x, y - (98 * scale), questDesc, gs.gsColor.Orange, TextureMgr.AlignOPT.CENTER_MID, 0);

        // The picture is drawn at 80 percent size, centred horizontally and 42 scaled units above
        // centre, in the slot the amount popups use for their count.
        TextureMgr.Instance.DrawInfo(_texSkill, new Vector2(x + (0 * scale), y - (42 * scale)), new Vector2(0.8f, 0.8f), Color.white, TextureMgr.AlignOPT.CENTER_MID);

        string str = Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_195");
        TextureMgr.Instance.DrawFont("font20", x, y + (78 * scale), str, Color.gray, TextureMgr.AlignOPT.CENTER_MID, 0);
        base.Draw(mat);
    }
}
