/*
 * Shows a quest reward popup for an amount of drinks. After the base setup, Excute loads the
 * background and drink textures and creates the confirm and close buttons. Draw then lays every
 * element out around the centre of mRect, with offsets multiplied by TextureMgr.SCALE. It waits
 * until real time reaches QuestManager's _rewardDelay.
 */
using UnityEngine;

public class UI_RewardDrink : UI_RewardBase
{
    private int _questIndex = 0;
    private int _drink = 0;

    private TexInfo _texBg = null;
    private TexInfo _texDrink = null;

    public UI_RewardDrink(int drink, int questIndex) : base(questIndex)
    { 
        // The amount is formatted each frame in Draw; the quest index goes to both buttons.
        _drink = drink;
        _questIndex = questIndex;
    }
    public override void Excute()
    {
        base.Excute();

        _texBg = TaiManager.Instance.GetInfo("ios_img_popup_result_bg");
        _texDrink = TaiManager.Instance.GetInfo("ios_img_popup_result_drink");

        // 좌측 버튼	
        leftButton = new UI_RewardConfirm(this, _questIndex, Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_72"), "font30", Color.white,
            TextureMgr.AlignOPT.CENTER_MID, 0.0f - 0.0f, 150f, ConstEHeader.EHTYPE.UI_BUTTON_00, true);
        rightButton = new UI_RewardClose(this, _questIndex, TextureMgr.AlignOPT.CENTER_MID, 260.0f - 0.0f, -170.0f);
    }

    public override void Draw(Material mat)
    {
        // Until the shared delay time is reached, nothing is painted, not even by base.Draw.
        if (Time.realtimeSinceStartup < Singleton<QuestManager>.Instance._rewardDelay) return;

        float scale = TextureMgr.Instance.SCALE;
        float x = mRect.x + (mRect.width / 2);
        float y = mRect.y + (mRect.height / 2);

        // With 3 drinks this gives "    +3"; thousands get separators, e.g. "+1,200" in English.
        string countStr = string.Format("    +{0:n0}", _drink);
        // Draw Background
        TextureMgr.Instance.DrawSolidRect(0, 0, Screen.width, Screen.height, new Color(0, 0, 0, 0.3f));
        TextureMgr.Instance.DrawInfo(_texBg, x, y, TextureMgr.AlignOPT.CENTER_MID);
        
        TextureMgr.Instance.DrawFont("font30", x, y - (164 * scale), Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_341"), Color.white, TextureMgr.AlignOPT.CENTER_MID, 0);
        TextureMgr.Instance.DrawFont("font20", x, y - (98 * scale), questDesc, gs.gsColor.Orange, TextureMgr.AlignOPT.CENTER_MID, 0);

        // With SCALE 2 the count sits 42 px right of centre and 64 px above it; the returned
        // rectangle places the icon next.
        Rect rect = TextureMgr.Instance.DrawFont("font55_Main", x + (21 * scale), (y - (32 * scale)), countStr, Color.white, TextureMgr.AlignOPT.CENTER_MID, 0, 1.3f);
        TextureMgr.Instance.DrawInfo(_texDrink, rect.x, y - (32 * scale), TextureMgr.AlignOPT.CENTER_MID);

        string str = Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_195");
        TextureMgr.Instance.DrawFont("font20", x, y + (78 * scale), str, Color.gray, TextureMgr.AlignOPT.CENTER_MID, 0);
        base.Draw(mat);
    }
}
