/*
 * Modal popup listing the rewards for one record type. It dims the screen, shows a title and
 * detail looked up by the enum's name, and draws up to three reward icons side by side through
 * HallOfFameManager.DrawRecordReward. The constructor counts the usable reward entries once, and
 * Draw uses that count to choose horizontal offsets. The popup takes every touch and closes
 * through its ok button.
 */
using System;
using UnityEngine;

public class UI_HallOfFameRewardView : GuiControl
{
    private TexInfo mSubBG;
    private TexInfo mBG;
    private String mStrTitle;
    private String mStrDetail;
    private String mReward;

    private int mMaxReward;
    private NetMessage.eHOLE_OF_RECORD mHoleOfRecord; 

    private HallOfFameRecordRewardData mHallOfFameRecordRewardData;

    public UI_HallOfFameRewardView(GuiControl parent, NetMessage.eHOLE_OF_RECORD aHoleOfRecord)
    {
        mHoleOfRecord = aHoleOfRecord;
        mBG = TaiManager.Instance.GetInfo("ios_img_popup_complete");
        mSubBG = TaiManager.Instance.GetInfo("ios_record_popup_reward");
        OriginalInfo rect = TextureMgr.AdjRect(parent, TextureMgr.AlignOPT.CENTER_MID, 0f, 0f, mBG.Width, mBG.Height);
        Init(parent, rect);

        // Text keys are the enum's name plus "_TITLE" or "_DETAIL", so each record type looks up
        // its own pair of keys.
        mStrTitle = Singleton<LocalizedMgr>.Instance.GetLocalText(aHoleOfRecord.ToString() + "_TITLE");
        mStrDetail = Singleton<LocalizedMgr>.Instance.GetLocalText(aHoleOfRecord.ToString() + "_DETAIL");
        mReward = Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_2100");
        // "ok" is the only event string RunEvent acts on.
        UI_TextBtn lBtn = new UI_TextBtn(this, "ios_btn_popup_02_normal", "ios_btn_popup_02_click", Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_72"), "ok", TextureMgr.AlignOPT.CENTER_BOT, 0f, 30f, false);

        mHallOfFameRecordRewardData = Singleton<HallOfFameManager>.Instance.GetHallOfFameRecordRewardData(mHoleOfRecord);

        // Null reward data leaves mMaxReward at zero, and Draw then skips the icons.
        if (mHallOfFameRecordRewardData != null)
        {
            for (int i = 0; i < mHallOfFameRecordRewardData.m_ArryRecordReward.Length;i++ )
            {
                // Entries typed MAX or NONE are not counted.
                if (mHallOfFameRecordRewardData.m_ArryRecordReward[i].m_eRewardType != HOLE_OF_FAME_REWARD_TYPE.MAX &&
                    mHallOfFameRecordRewardData.m_ArryRecordReward[i].m_eRewardType != HOLE_OF_FAME_REWARD_TYPE.NONE)
                {
                    mMaxReward++;
                }
            }
        }
        
    }

    public override void Draw(Material mat)
    {
        // Black at 30% alpha over the whole screen, drawn first so it sits beneath the popup.
        TextureMgr.Instance.DrawSolidRect(new Rect(0f, 0f, (float)Screen.width, (float)Screen.height), new Color(0f, 0f, 0f, 0.3f));

        TextureMgr.Instance.DrawInfo(mBG, new Vector2(mRect.center.x, mRect.center.y), new Vector2(1f, 1f), Color.white, TextureMgr.AlignOPT.CENTER_MID);
        
        TextureMgr.Instance.DrawInfo(mSubBG, new Vector2(mRect.center.x, mRect.center.y + 60f * SCALE), new Vector2(1f, 1f), Color.white, TextureMgr.AlignOPT.CENTER_MID);
        
        TextureMgr.Instance.DrawFont("font30", mRect.center.x, mRect.y + 55f * SCALE, this.mStrTitle, Color.white, TextureMgr.AlignOPT.CENTER_MID, 0, 0.75f, true, -1, true, false, NetMessage.eLANGUAGE_CODE.NORMAL);
        TextureMgr.Instance.DrawFont("font20", mRect.center.x, mRect.center.y + -115f * SCALE, this.mStrDetail, Color.white, TextureMgr.AlignOPT.CENTER_MID, 0, 0.9f, true, -1, true, false, NetMessage.eLANGUAGE_CODE.NORMAL);

        TextureMgr.Instance.DrawFont("font20", mRect.center.x, mRect.center.y, this.mReward, gs.gsColor.Gold, TextureMgr.AlignOPT.CENTER_MID, 0, 1.1f, true, -1, true, false, NetMessage.eLANGUAGE_CODE.NORMAL);

        if (mHallOfFameRecordRewardData != null)
        {
            // Only the first mMaxReward array entries are visited, and each is checked again
            // against MAX and NONE.
            for (int i = 0; i < mMaxReward; i++)
            {
                if (mHallOfFameRecordRewardData.m_ArryRecordReward[i].m_eRewardType != HOLE_OF_FAME_REWARD_TYPE.MAX &&
                    mHallOfFameRecordRewardData.m_ArryRecordReward[i].m_eRewardType != HOLE_OF_FAME_REWARD_TYPE.NONE)
                {
                    // Offset passed to DrawRecordReward: one reward gets 0, two get 70 and -70,
                    // three get 80, 0 and -80. A count above three leaves every offset at 0.
                    float Margin = 0;
                    if (mMaxReward == 1)
                    {
                        Margin = 0;
                    }
                    else if (mMaxReward == 2)
                    {
                        if (i == 0)
                        {
                            Margin = 70;
                        }
                        else if (i == 1)
                        {
                            Margin = -70;
                        }
                    }
                    else if (mMaxReward == 3)
                    {
                        if (i == 0)
                        {
                            Margin = 80;
                        }
                        else if (i == 1)
                        {
                            Margin = 0;
                        }
                        else if (i == 2)
                        {
                            Margin = -80;
                        }
                    }
                    Singleton<HallOfFameManager>.Instance.DrawRecordReward(mHallOfFameRecordRewardData.m_ArryRecordReward[i], Margin, 300f, mRect, SCALE, false);
                }

            }
        }


        base.Draw(mat);
    }

    /// <summary>
    /// Reports every screen position as inside the popup, matching the full-screen dimming.
    /// </summary>
    public override bool IsContains(Vector2 pos)
    {
        return true;
    }

    protected override void RunEvent(GuiControl sender, String args)
    {
        // Destroy(false) closes the popup; any other event string is ignored.
        if (args == "ok")
            Destroy(false);
    }
}
