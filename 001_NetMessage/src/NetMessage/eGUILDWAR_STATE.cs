namespace NetMessage
{
    /// <summary>
    /// The state of the guild war screen and of the war itself.
    /// </summary>
    public enum eGUILDWAR_STATE
    {
        GUILDWAR_NONE = 0,
        // UI_GuildWar.Update skips INFO_ERROR through INFO_MYGUILDWAR_INFOGETTING: the info states stand between them
        GUILDWAR_INFO_ERROR,
        GUILDWAR_INFO_NOGUILDWAR,
        GUILDWAR_INFO_GETTING,
        GUILDWAR_INFO_MYGUILDWAR_INFOGETTING,
        GUILDWAR_READY,
        GUILDWAR_READY_OFFFENCE,
        GUILDWAR_READY_DEFFENCE,
        GUILDWAR_FIGHT,
        GUILDWAR_MATCHING_ROUND,
        GUILDWAR_LEAGUE_MATCH,
        GUILDWAR_STATE_DO_PLAY_GAME,
        GUILDWAR_STATE_RE_PLAY_GAME,
        GW_OFFENSE,
        GW_OFFENSE_WAIT,
        GW_SHOWDOWN,
        GW_SHOWDOWN_RESULT,
        COMMON_LEAGUE_MATCH_OPEN,
        LEAGUE_MATCH_FIGHT,
        LEAGUE_MATCH_RECESS,
        LEADUE_MATCH_CLOSED,
        DECISION_ROUND,
        FINALS_ROUND,
        FINISH_FIRST_SINGEL,
        FINISH_SECOND_SINGEL,
        RESULT_FIRST,
        RESULT_SECOND,
        // UI_GuildWarBase's names of the states UI_GuildWar hands it: the prepare pair and the fight pair
        eROUND_MATCH = GUILDWAR_READY,
        ePLAYER_MATCH = GUILDWAR_READY_DEFFENCE,
        eFIGHT = GUILDWAR_FIGHT,
        eFIGHT_DONT_APPLY = GUILDWAR_READY_OFFFENCE,
    }
}
