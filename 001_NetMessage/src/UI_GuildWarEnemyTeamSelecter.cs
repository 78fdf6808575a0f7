/*
 * Draws one row of the enemy guild list: a background panel, the guild's mark, and its name, rank,
 * member count and current points. Each row owns a UI_GuildWarEnemySelectButton on its right edge
 * that carries the guild's unique id. The row's size comes from the background texture, and every
 * text and image position is an offset from the row's rectangle multiplied by GuiControl.SCALE.
 * All values are fixed at construction, so a row shows a snapshot and must be rebuilt to show new
 * data.
 */
using UnityEngine;

public class UI_GuildWarEnemyTeamSelecter : GuiControl
{
    TexInfo m_texBody = null;
    TexInfo m_texGuildMark = null;
    TexInfo m_texSelectButton = null;

    /// <summary>
    /// Rank and member count arrive as ready-made strings. Points arrive as an int and are turned
    /// into text once, in the constructor.
    /// </summary>
    string m_strGuildName = string.Empty;        //< 길드명
    string m_strGuildRank = string.Empty;        //< 길드 랭킹
    string m_strGuildMemeberCount = string.Empty;//< 길드원수
    string m_strGuildPoint = string.Empty;       //< 현재 점수

    int m_nUniqueId = 0;

    /// <summary>
    /// A muted tan, shared by the member count and the points line.
    /// </summary>
    Color m_GuildPointColor = new Color(0.70196074f, 0.63529414f, 0.5372549f);

    /// <summary>
    /// fX and fY are offsets for CENTER_TOP alignment within the parent. aTexGuildMark is drawn as
    /// given and is not loaded here.
    /// </summary>
    public UI_GuildWarEnemyTeamSelecter(GuiControl parent, float fX, float fY, string aEnemyGuild, string aRank, string aMemberCount, int aGuildPoint, TexInfo aTexGuildMark, int aUniqueId)
    {
        m_texBody = TaiManager.Instance.GetInfo("ios_guild_vs_list");
        m_texGuildMark = aTexGuildMark;

        m_strGuildName = aEnemyGuild;
        m_strGuildRank = aRank;
        m_strGuildMemeberCount = aMemberCount;
        m_strGuildPoint = aGuildPoint.ToString();

        m_nUniqueId = aUniqueId;

        // The row's width and height are taken from the background texture, so that texture must
        // be fetched before the rectangle is worked out.
        OriginalInfo oinfo = TextureMgr.AdjRect(parent, TextureMgr.AlignOPT.CENTER_TOP, fX, fY, m_texBody.Width, m_texBody.Height);
        // Init runs before the button is created, so this control is already set up when it
        // becomes the button's parent.
        Init(parent, oinfo);

        // The row's pick button (the master's choice of this guild), at the row's right; its rate is a win's reward rate.
        new UI_GuildWarEnemySelectButton(this, aEnemyGuild, aUniqueId, Singleton<GuildWarMgr>.Instance.GetRewardDescData(NetMessage.eGUILDWAR_RESULT.WIN).m_fWinRate,
            "guild_match_main_top_bt", "guild_match_main_top_bt_on", string.Empty, "font20", Color.black, TextureMgr.AlignOPT.RIGHT_MID, 20f, 0f);
    }

    public override void Draw(Material mat)
    {
        // The background is drawn first, and the mark and texts that follow are drawn over it.
        base.Draw(mat);

        // 백그라운드
        TextureMgr.Instance.DrawInfo(m_texBody, new Vector2(mRect.center.x, mRect.center.y), new Vector2(1, 1), Color.white, TextureMgr.AlignOPT.CENTER_MID);
        // 길드 마크
        TextureMgr.Instance.DrawInfo(m_texGuildMark, new Vector2(mRect.x + 60 * GuiControl.SCALE, mRect.center.y), new Vector2(0.4f, 0.4f), Color.white, TextureMgr.AlignOPT.CENTER_MID);
        // 상대방 길드명
        TextureMgr.Instance.DrawFont("font20", mRect.x + 115 * GuiControl.SCALE, mRect.y + 27 * GuiControl.SCALE
                                        , m_strGuildName, gs.gsColor.Orange, TextureMgr.AlignOPT.LEFT_MID, 0, 1.0f, true, -1, true, false, NetMessage.eLANGUAGE_CODE.KOREAN);
        // 상대방 랭킹
        TextureMgr.Instance.DrawFont("font20", mRect.x + 145 * GuiControl.SCALE, mRect.y + 65 * GuiControl.SCALE
                                        , m_strGuildRank, gs.gsColor.PistachioGreen, TextureMgr.AlignOPT.LEFT_MID, 0, 0.9f, true, -1, true, false, NetMessage.eLANGUAGE_CODE.KOREAN);
        // 상대방 길드원수
        TextureMgr.Instance.DrawFont("font20", mRect.x + 275 * GuiControl.SCALE, mRect.y + 65 * GuiControl.SCALE
                                        , m_strGuildMemeberCount, m_GuildPointColor, TextureMgr.AlignOPT.LEFT_MID, 0, 0.9f, true, -1, true, false, NetMessage.eLANGUAGE_CODE.KOREAN);

        // 상대방 길드 현재 점수
        string strPoint = string.Format(Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_2392", false), m_strGuildPoint);
        // The localized format string takes the point value as its argument. It is rebuilt on
        // every Draw call, so a language change shows up without rebuilding the row.
        TextureMgr.Instance.DrawFont("font20", mRect.x + 115 * GuiControl.SCALE, mRect.y + 90 * GuiControl.SCALE
                                        , strPoint, m_GuildPointColor, TextureMgr.AlignOPT.LEFT_MID, 0, 0.9f, true, -1, true, false, NetMessage.eLANGUAGE_CODE.KOREAN);
    }
}
