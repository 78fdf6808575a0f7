using UnityEngine;

/// <summary>
/// One reward in the event bar's reward lists: the reward's icon and count, with the stage it
/// belongs to (the claim popup passes 0 and shows no stage). The reward type is the quest reward
/// kind the event bar answer carries.
/// </summary>
public class UI_EventBarRewardItem : GuiControl
{
    private const float ITEM_HEIGHT = 70f;

    private TexInfo mRewardImg;
    private string mCountText;
    private int mStep;

    public UI_EventBarRewardItem(GuiControl parent, byte rewardType, int rewardValue, int rewardCount, int step)
    {
        gs.eREWARD_TYPE eType = CUtil.Instance.QuestRewardToReward((NetMessage.eQUEST_REWARD)rewardType);
        mRewardImg = CUtil.Instance.GetRewardTypeTex(eType, rewardValue);
        mCountText = "x" + rewardCount;
        mStep = step;

        OriginalInfo rect = TextureMgr.AdjRect(parent, TextureMgr.AlignOPT.LEFT_TOP, 0f, 0f, parent.ControlRt.width / SCALE, ITEM_HEIGHT);
        Init(parent, rect);
    }

    public override void Draw(Material mat)
    {
        float x = mRect.x + 10f * SCALE;
        if (mStep > 0)
        {
            TextureMgr.Instance.DrawFont("font20", x, mRect.center.y, mStep.ToString(), Color.white, TextureMgr.AlignOPT.LEFT_MID);
            x += 40f * SCALE;
        }

        TextureMgr.Instance.DrawInfo(mRewardImg, x, mRect.center.y, TextureMgr.AlignOPT.LEFT_MID);
        TextureMgr.Instance.DrawFont("font20", x + 80f * SCALE, mRect.center.y, mCountText, Color.white, TextureMgr.AlignOPT.LEFT_MID);

        base.Draw(mat);
    }
}
