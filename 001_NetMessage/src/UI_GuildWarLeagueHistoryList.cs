/*
 * Fills a scroll list with one row per entry of GuildWarMgr's mListGuildWarResultHistory, in list
 * order.
 */
using UnityEngine;
using NetMessage;
public class UI_GuildWarLeagueHistoryList : GuiScrollY_EX2
{
    private Rect mClipRect;

    public UI_GuildWarLeagueHistoryList(GuiControl parent, TextureMgr.AlignOPT alignOpt, float marginx, float marginy, float sizex, float sizey, float pageSize ) : 
        base (parent, alignOpt, marginx, marginy, sizex, sizey, pageSize )
    {
        mHeightOffset = 15f;
        for (int index = 0; index < Singleton<GuildWarMgr>.Instance.mListGuildWarResultHistory.Count; index++)
        {
            UI_GuildWarLeagueHistoryElemental aUIELeagueial = new UI_GuildWarLeagueHistoryElemental(this, Singleton<GuildWarMgr>.Instance.mListGuildWarResultHistory[index]);
            // A row's state is known only after it is built, so RESERVE rows are created and then
            // destroyed instead of added.
            if (aUIELeagueial.mGuildwarHistoryState != UI_GuildWarLeagueHistoryElemental.eGUILD_WAR_LEAGUE_HITSTORY_STATE.RESERVE)
            {
                AddChild(aUIELeagueial);
            }
            else
            {
                aUIELeagueial.Destroy(false);
            }          
        }
        // Positions are reset once, after all kept rows are added.
        ResetPosition();
    }
}
