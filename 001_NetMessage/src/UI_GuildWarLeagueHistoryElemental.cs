/*
 * Renders one round row of a guild war league history. The constructor first classifies the row
 * with SetHistoryState against GuildWarMgr's current round. That state picks the background,
 * decides whether an "open" button is added and sets the row size before Init. Draw shows nothing
 * for RESERVE and a short placeholder for NONE. For PROGRESS or HISTORY it shows the medal counts,
 * the opponent's emblem and name, and either an in-progress caption or a result badge. The "open"
 * command asks the server for this war's fight record for the row's round.
 */
using UnityEngine;

public class UI_GuildWarLeagueHistoryElemental : GuiControl
{
    //멤버변수
    TexInfo mBGImg = TaiManager.Instance.GetInfo("ios_guild_info_popup_roundbar_01");
    /// <summary>
    /// Draw indexes this array by the result's integer value. Slots 1 to 4 are filled in the
    /// constructor, with 3 and 4 sharing the defeat texture, and slot 0 stays null.
    /// </summary>
    private TexInfo[] mTexWinLose = new TexInfo[5];
    public GuildWarResultHistory mGuildWarHistory;
    private string mMyGuildName = string.Empty;
    private string mOpponentGuildName = string.Empty;
    private int mMyGuildMedalCount = 0;
    private int mOpponentGuildMedalCount = 0;
    private TexInfo mVsMark = TaiManager.Instance.GetInfo("ios_img_vs_mark");
    private TexInfo mMedal = TaiManager.Instance.GetInfo("ios_guild_record_bar_medal");
    private TexInfo mEmblem;
    private Color m_colorRoundCaption = new Color(0.7254902F, .7254902F, .7254902F);
    private Color m_colorRoundNumber = new Color(0.01F, 0.01F, 0.6F, 1F);
    public eGUILD_WAR_LEAGUE_HITSTORY_STATE mGuildwarHistoryState = eGUILD_WAR_LEAGUE_HITSTORY_STATE.NONE;
    public enum eGUILD_WAR_LEAGUE_HITSTORY_STATE
    {
        NONE = 0,
        HISTORY,
        PROGRESS,
        RESERVE
    }

    public UI_GuildWarLeagueHistoryElemental(GuiControl parent, GuildWarResultHistory aGuildWarResultHistory )
    {      
        mGuildWarHistory = aGuildWarResultHistory;
        // The state must be set first, because the background, the open button and the row size
        // all depend on it.
        SetHistoryState();
        if( mGuildwarHistoryState == eGUILD_WAR_LEAGUE_HITSTORY_STATE.PROGRESS )
        {
            mBGImg = TaiManager.Instance.GetInfo("ios_guild_info_popup_roundbar_02");
        }
        else if (mGuildwarHistoryState == eGUILD_WAR_LEAGUE_HITSTORY_STATE.HISTORY || mGuildwarHistoryState == eGUILD_WAR_LEAGUE_HITSTORY_STATE.NONE)
        {
            mBGImg = TaiManager.Instance.GetInfo("ios_guild_info_popup_roundbar_01");
            // Only the two rounds just before the current one qualify, and only for the current
            // war. For example, with current round 5, rounds 4 and 3 get the button.
            if (mGuildWarHistory.m_nRoundID == (Singleton<GuildWarMgr>.Instance.mGuildWarCurrentRound - 1) ||
                mGuildWarHistory.m_nRoundID == (Singleton<GuildWarMgr>.Instance.mGuildWarCurrentRound - 2))
            {
                if (mGuildWarHistory.m_nGuildWarID == Singleton<GuildWarMgr>.Instance.mGuildWarCurrentID)
                {
                    UI_TextBtn resultBtn = new UI_TextBtn(this, "ios_guild_data_popup_02", "ios_guild_data_popup_02_on", string.Empty, "open",
                        TextureMgr.AlignOPT.RIGHT_TOP, 5, 2);
                }
            }
            
        }

        mTexWinLose[1] = TaiManager.Instance.GetInfo("ios_guild_record_victory");
        mTexWinLose[3] = TaiManager.Instance.GetInfo("ios_guild_record_defeat");
        mTexWinLose[2] = TaiManager.Instance.GetInfo("ios_guild_record_draw");
        mTexWinLose[4] = TaiManager.Instance.GetInfo("ios_guild_record_defeat");


        // The row is sized to whichever background was chosen above.
        OriginalInfo rect = TextureMgr.AdjRect(parent, TextureMgr.AlignOPT.LEFT_TOP, 0, 0, mBGImg.Width, mBGImg.Height);
        Init(parent, rect);
        
        // The left side is treated as this guild and the right side as the opponent.
        mMyGuildName = aGuildWarResultHistory.m_strLeftGuildName;
        mOpponentGuildName = aGuildWarResultHistory.m_strRightGuildName;

        mMyGuildMedalCount = aGuildWarResultHistory.m_nLeftGuildMedalCount;
        mOpponentGuildMedalCount = aGuildWarResultHistory.m_nRightGuildMedalCount;

        mEmblem = TaiManager.Instance.GetInfo(Singleton<GuildManager>.Instance.GetEmblemImgName( aGuildWarResultHistory.m_nOpponentEmblemID));
    }

    /// <summary>
    /// Equal rounds give PROGRESS and later rounds give RESERVE. An earlier round gives NONE when
    /// its result is NotUsed, and HISTORY otherwise. Example: with current round 3, round 3 is
    /// PROGRESS, round 4 is RESERVE, and round 2 with a recorded result is HISTORY.
    /// </summary>
    public void SetHistoryState()
    {
        if (mGuildWarHistory.m_nRoundID == Singleton<GuildWarMgr>.Instance.mGuildWarCurrentRound)
        {//현재
            mGuildwarHistoryState = eGUILD_WAR_LEAGUE_HITSTORY_STATE.PROGRESS;
        }
        else if (mGuildWarHistory.m_nRoundID > Singleton<GuildWarMgr>.Instance.mGuildWarCurrentRound)
        {//예약
            mGuildwarHistoryState = eGUILD_WAR_LEAGUE_HITSTORY_STATE.RESERVE;
        }
        else
        {
            if (mGuildWarHistory.m_eGuildWarHistoryResult == NetMessage.eGUILDWAR_RESULT.NotUsed)
            {
                mGuildwarHistoryState = eGUILD_WAR_LEAGUE_HITSTORY_STATE.NONE;
            }
            else
            { //결과
                mGuildwarHistoryState = eGUILD_WAR_LEAGUE_HITSTORY_STATE.HISTORY;
            }

        }
    }

    public override void Draw(Material mat)
    {		
        // Reserved rounds draw nothing and skip base.Draw.
        if (mGuildwarHistoryState == eGUILD_WAR_LEAGUE_HITSTORY_STATE.RESERVE)
        {
            return;
        }

        if (mGuildwarHistoryState == eGUILD_WAR_LEAGUE_HITSTORY_STATE.NONE)
        {
            TextureMgr.Instance.DrawInfo(mBGImg, new Vector2(mRect.x, mRect.y), new Vector2(1f, 1f), Color.white, TextureMgr.AlignOPT.LEFT_TOP);
            TextureMgr.Instance.DrawFont("font20", mRect.x + 120 * SCALE, mRect.center.y,
                Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_2555", true), Color.black, TextureMgr.AlignOPT.LEFT_MID, 0, 0.9f);
            TextureMgr.Instance.DrawFont("font20", mRect.center.x - 344 * SCALE, mRect.center.y+35*SCALE,
                Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_2526", true), m_colorRoundCaption, TextureMgr.AlignOPT.CENTER_MID, 0, 0.76f);
            TextureMgr.Instance.DrawFont("font20", mRect.x + 35 * SCALE, mRect.center.y - 10 * SCALE,
                mGuildWarHistory.m_nRoundID.ToString(), m_colorRoundNumber, TextureMgr.AlignOPT.CENTER_MID, 0, 1f);
            // The placeholder row returns here without calling base.Draw.
            return;
        }
        else
        {
            TextureMgr.Instance.DrawInfo(mBGImg, new Vector2(mRect.x, mRect.y), new Vector2(1f, 1f), Color.white, TextureMgr.AlignOPT.LEFT_TOP);

            // This shift moves the vs mark, the medals and the counts together. For example, the
            // medals land at x + (-55 + 287 - 100) = x + 132 and at x + 242.
            float xoffset = -100 * SCALE;

            TextureMgr.Instance.DrawInfo(mVsMark, new Vector2(mRect.x + 285 * SCALE + xoffset , mRect.center.y), new Vector2(0.4f, 0.4f), Color.white, TextureMgr.AlignOPT.CENTER_MID);

            TextureMgr.Instance.DrawInfo(mMedal, new Vector2(mRect.x + 55 * SCALE + 287 * SCALE + xoffset, mRect.center.y), new Vector2(1f, 1f), Color.white, TextureMgr.AlignOPT.CENTER_MID);
            TextureMgr.Instance.DrawInfo(mMedal, new Vector2(mRect.x + -55 * SCALE + 287 *SCALE + xoffset, mRect.center.y), new Vector2(1f, 1f), Color.white, TextureMgr.AlignOPT.CENTER_MID);

            // The counts are placed from the row centre, not its left edge: this guild's count at
            // centre - 247 scaled units and the opponent's at centre - 137.
            TextureMgr.Instance.DrawFont("font20", mRect.center.x + -90 * SCALE + -57 * SCALE + xoffset, mRect.center.y, mMyGuildMedalCount.ToString(),
                Color.black, TextureMgr.AlignOPT.CENTER_MID, 0, 1f);
            TextureMgr.Instance.DrawFont("font20", mRect.center.x + -90 * SCALE + 53 * SCALE + xoffset, mRect.center.y, mOpponentGuildMedalCount.ToString(),
                Color.black, TextureMgr.AlignOPT.CENTER_MID, 0, 1f);

            // The emblem is drawn faint and small, before the opponent name, so the name lies over
            // it.
            TextureMgr.Instance.DrawInfo(mEmblem, new Vector2(mRect.x + 325 * SCALE, mRect.center.y), new Vector2(0.4f, 0.4f), new Color(1f,1f,1f,0.3f), TextureMgr.AlignOPT.CENTER_MID);
            
            TextureMgr.Instance.DrawFont("font20", mRect.center.x + -90 * SCALE, mRect.center.y,
                mOpponentGuildName, Color.white, TextureMgr.AlignOPT.LEFT_MID, 0, 0.9f);

            if (mGuildwarHistoryState == eGUILD_WAR_LEAGUE_HITSTORY_STATE.PROGRESS)
            {
                // These assignments change the fields for the rest of the object's life. The
                // caption and number drawn below already use the new colours in this pass.
                m_colorRoundCaption = gs.gsColor.Orange;
                m_colorRoundNumber = gs.gsColor.DarkRed;
                TextureMgr.Instance.DrawFont("font20", mRect.x + 630 * SCALE, mRect.center.y,
                                Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_2527", true), CUtil.Instance.Get255Color(255f, 233f, 183f, 255f), TextureMgr.AlignOPT.CENTER_MID, 0, 0.9f);
            }
            else if (mGuildwarHistoryState == eGUILD_WAR_LEAGUE_HITSTORY_STATE.HISTORY)
            {
                // Only result values 1 to 4 have a badge texture.
                TextureMgr.Instance.DrawInfo(mTexWinLose[(int)mGuildWarHistory.m_eGuildWarHistoryResult], new Vector2(mRect.x + 545 * SCALE, mRect.center.y), new Vector2(0.8f, 0.8f), Color.white, TextureMgr.AlignOPT.LEFT_MID);
            }

            TextureMgr.Instance.DrawFont("font20", mRect.center.x - 344 * SCALE, mRect.center.y + 35 * SCALE,
                Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_2526", true), m_colorRoundCaption, TextureMgr.AlignOPT.CENTER_MID, 0, 0.76f);
            TextureMgr.Instance.DrawFont("font20", mRect.x + 35 * SCALE, mRect.center.y - 10 * SCALE,
                mGuildWarHistory.m_nRoundID.ToString(), m_colorRoundNumber, TextureMgr.AlignOPT.CENTER_MID, 0, 1f);            
        }

        base.Draw(mat);
    }

    protected override void RunEvent(GuiControl sender, string args)
    {
        if (args == "open")
        {
            // Requests the fight record for this row's war ID and round.
            Singleton<CNetwork>.Instance.GAME_REQ_GUILD_WAR_FIGHT_RECORD_MYGUILD(mGuildWarHistory.m_nGuildWarID, mGuildWarHistory.m_nRoundID);
        }

        base.RunEvent(sender, args);
    }
}
