/*
 * Shows a full-screen popup with two line graphs of a guild's history, one from rankHistory and
 * one from missionHistory, both read from GuildManager's guildInfo when the popup is built. The
 * constructor loads the textures and calls SetGraph once, which turns slots 1 to 6 of each history
 * into heights between 0 and 1. It then adds a Close button. Each Draw pass dims the screen, draws
 * the background, titles and week labels, and plots both histories from the precomputed arrays.
 * The "Close" command destroys the popup.
 */
using UnityEngine;
using NetMessage;
public class UI_GuildGraph : GuiControl
{
    TexInfo mBG;
    TexInfo mGuildMissionGraph;
    TexInfo mGuildWarGraph;
    /// <summary>
    /// Only indices 1 to 6 are written and read; index 0 is never used, matching the unused slot 0
    /// of each history.
    /// </summary>
    float[] mRankArr;
    float[] mMissionArr;
    /// <summary>
    /// These counters start at zero and are raised only by SetGraph, which runs once from the
    /// constructor.
    /// </summary>
    int mRankHistoryCount;
    int mMissionHistoryCount;
    NetMessage.GUILDINFO mGuildInfo;
    public UI_GuildGraph( GuiControl parent )
    {
        mBG = TaiManager.Instance.GetInfo("ios_guild_ready_popup_1");
        OriginalInfo rect = TextureMgr.AdjRect(parent, TextureMgr.AlignOPT.CENTER_MID, 0, 0, Screen.width, Screen.height);
        Init( parent, rect );
        
        mGuildInfo = Singleton<GuildManager>.Instance.guildInfo;

        mGuildMissionGraph = TaiManager.Instance.GetInfo("clubinfo_graphA");
        mGuildWarGraph = TaiManager.Instance.GetInfo("clubinfo_graphB");

        SetGraph();

        new Gui2ImgBtn2(this, "ios_btn_popup_01_normal", "ios_btn_popup_01_click", TextureMgr.AlignOPT.CENTER_MID, 0, 200, "Close", Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_72"), Color.black, 1.1f, "font20");
    }

    void SetGraph()
    {
        mRankArr = new float[7];
        mMissionArr = new float[7];

        int MaxCount = 0;
        int MinCount = 0;
        for (int index = 1; index < 7; index++)
        {
            // Only the leading run of positive ranks is counted, and the loop stops at the first
            // rank of zero or less, so MinCount never drops below 0. Example: ranks 3, 5, 0, 7
            // give a count of 2 and a MaxCount of 5.
            if (mGuildInfo.rankHistory[index] > 0)
            {
                mRankHistoryCount++;           
            }
            else break;

            if (MinCount > mGuildInfo.rankHistory[index])
                MinCount = mGuildInfo.rankHistory[index];

            if (MaxCount < mGuildInfo.rankHistory[index])
                MaxCount = mGuildInfo.rankHistory[index];
        }

        for (int index = 1; index < 7; index++)
        {
            // The bounds are equal only when no positive rank was found. Then every height is 0,
            // which also avoids dividing by zero.
            if (MaxCount == MinCount)
                mRankArr[index] = 0;
            else
                mRankArr[index] = (1.0f - ((float)(mGuildInfo.rankHistory[index] - MinCount)) / (float)(MaxCount - MinCount));
        }

        MaxCount = 0;
        MinCount = 0;
        for (int index = 1; index < 7; index++)
        {
            // Every mission slot is counted with no early stop, so mMissionHistoryCount ends at 6.
            mMissionHistoryCount++;

            if (MinCount > mGuildInfo.missionHistory[index])
                MinCount = mGuildInfo.missionHistory[index];

            if (MaxCount < mGuildInfo.missionHistory[index])
                MaxCount = mGuildInfo.missionHistory[index];
        }

        for (int index = 1; index < 7; index++)
        {
            if (MaxCount == MinCount)
                mMissionArr[index] = 0;
            else
                mMissionArr[index] = ((float)(mGuildInfo.missionHistory[index] - MinCount)) / (float)(MaxCount - MinCount);
        }
    }

    public override void Draw(Material mat)
    {
        TextureMgr.Instance.DrawSolidRect(0, 0, Screen.width, Screen.height, new Color(0, 0, 0, 0.4f));

        TextureMgr.Instance.DrawInfo(mBG, mRect.center, TextureMgr.AlignOPT.CENTER_MID);

        TextureMgr.Instance.DrawInfo(mGuildMissionGraph, new Vector2(mRect.center.x, mRect.center.y + -99 * SCALE), TextureMgr.AlignOPT.CENTER_MID);
        TextureMgr.Instance.DrawInfo(mGuildWarGraph, new Vector2(mRect.center.x, mRect.center.y + 71 * SCALE), TextureMgr.AlignOPT.CENTER_MID);

        TextureMgr.Instance.DrawFont("font20", mRect.center.x, mRect.center.y + -217 * SCALE, Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_2294"), Color.white, TextureMgr.AlignOPT.CENTER_MID, 0, 1.1f);

        TextureMgr.Instance.DrawFont("font20", mRect.center.x + -190 * SCALE, mRect.center.y + -148 * SCALE, Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_41"), Color.white, TextureMgr.AlignOPT.LEFT_MID, 0, 1.1f);
        TextureMgr.Instance.DrawFont("font20", mRect.center.x + -190 * SCALE, mRect.center.y + 23 * SCALE, Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_1377"), Color.white, TextureMgr.AlignOPT.LEFT_MID, 0, 1.1f);

        // The graph origins are passed already scaled, while DrawDate below takes raw offsets and
        // applies SCALE itself.
        DrawRankGraph(158 * SCALE, -75 * SCALE, mRankArr);
        DrawMissionGraph(158 * SCALE, 106 * SCALE, mMissionArr);

        DrawDate(156, -48);
        DrawDate(160, 121);

        base.Draw(mat);
    }

    /// <summary>
    /// Writes six week labels from right to left, each 63 units left of the previous one. This
    /// matches the graph point spacing, so week 1 lines up with history slot 1.
    /// </summary>
    void DrawDate(float x, float y)
    {
        float xOffset = 63;

        for (int index = 0; index < 6 ; index++)
        {
            string str = string.Format(Singleton<LocalizedMgr>.Instance.GetLocalText("strkey_week"), index + 1);

            TextureMgr.Instance.DrawFont("font20", mRect.center.x + (x - xOffset * index) * SCALE, mRect.center.y + y * SCALE, str, Color.black, TextureMgr.AlignOPT.CENTER_MID, 0, 0.8f);
        }
    }

    /// <summary>
    /// Slot k+1 is plotted 63*k scaled units left of x. graphHeight is negative, so v = 1 rises 46
    /// scaled units. Slot 1 is always labelled; each of the count-1 segments then joins a slot to
    /// the next one and labels that slot.
    /// </summary>
    void DrawRankGraph(float x, float y, float[] v)
    {
        float xoffset = 63 * SCALE;
        float graphHeight = -46 * SCALE;

        TextureMgr.Instance.DrawFont("font20", mRect.center.x + x - 0 * xoffset, mRect.center.y + y + graphHeight * v[1] - 10 * SCALE ,mGuildInfo.rankHistory[1].ToString(), Color.white, TextureMgr.AlignOPT.CENTER_MID, 0, 1f);

        for (int index = 0; index < mRankHistoryCount - 1; index++)
        {       
            TextureMgr.Instance.DrawLine(mRect.center.x + x-index * xoffset, mRect.center.y + y + graphHeight * v[index + 1], mRect.center.x + x - (index + 1) * xoffset, mRect.center.y + y + graphHeight * v[index + 2], gs.gsColor.Orange, gs.gsColor.Orange);

            TextureMgr.Instance.DrawFont("font20", mRect.center.x + x - (index+1) * xoffset, mRect.center.y + y + graphHeight * v[index + 2] - 10 * SCALE, mGuildInfo.rankHistory[index + 2].ToString(), Color.white, TextureMgr.AlignOPT.CENTER_MID, 0, 1f);
        }
    }
    /// <summary>
    /// This uses the same layout as DrawRankGraph, but with a count of 6 it always draws five
    /// segments.
    /// </summary>
    void DrawMissionGraph(float x, float y, float[] v)
    {
        float xoffset = 63 * SCALE;
        float graphHeight = -46 * SCALE;

        TextureMgr.Instance.DrawFont("font20", mRect.center.x + x - 0 * xoffset, mRect.center.y + y + graphHeight * v[1] - 10 * SCALE, mGuildInfo.missionHistory[1].ToString(), Color.white, TextureMgr.AlignOPT.CENTER_MID, 0, 1f);

        for (int index = 0; index < mMissionHistoryCount - 1; index++)
        {
            TextureMgr.Instance.DrawLine(mRect.center.x + x - index * xoffset, mRect.center.y + y + graphHeight * v[index + 1], mRect.center.x + x - (index + 1) * xoffset, mRect.center.y + y + graphHeight * v[index + 2], gs.gsColor.Orange, gs.gsColor.Orange);

            TextureMgr.Instance.DrawFont("font20", mRect.center.x + x - (index+1) * xoffset, mRect.center.y + y + graphHeight * v[index + 2] - 10 * SCALE, mGuildInfo.missionHistory[index + 2].ToString(), Color.white, TextureMgr.AlignOPT.CENTER_MID, 0, 1f);
        }
    }
    protected override void RunEvent(GuiControl sender, string args)
    {
        base.RunEvent(sender, args);

        if (args.CompareTo("Close") == 0)
        {
            Destroy(false);
        }
    }
}
