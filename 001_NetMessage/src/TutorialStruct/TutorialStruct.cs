/*
 * Numbers tutorial events, tutorial start points and tutorial steps with three enums, each closed
 * by a _MAX member equal to its member count. Only the first member of each has an explicit value,
 * so every other member's number is its position. Inserting, removing or reordering a member
 * therefore shifts every later value and _MAX. The start-point enum and the step enum share
 * several member names at different numbers, so casting an integer from one to the other does not
 * keep its meaning.
 */
namespace TutorialStruct
{
    /// <summary>
    /// Members run from 0 to 32 and end with eTUTORIAL_EVENT_TYPE_RETURN_SHOT; for example,
    /// CLICK_SHOT is 9 and QUEST_START is 19.
    /// </summary>
    public enum TUTORIAL_EVENT_TYPE
    {
        eTUTORIAL_EVENT_TYPE_CLICK = 0,
        eTUTORIAL_EVENT_TYPE_DRAG_LEFT,
        eTUTORIAL_EVENT_TYPE_DRAG_RIGHT,
        eTUTORIAL_EVENT_TYPE_CLICK_CANVAS,
        eTUTORIAL_EVENT_TYPE_CLICK_VIEW,
        eTUTORIAL_EVENT_TYPE_CLICK_TEXTBOX,
        eTUTORIAL_EVENT_TYPE_CLICK_TEXTBOX_IMG1,
        eTUTORIAL_EVENT_TYPE_DRAG_CTRLZONE_START,
        eTUTORIAL_EVENT_TYPE_DRAG_CTRLZONE_END,
        eTUTORIAL_EVENT_TYPE_CLICK_SHOT,
        eTUTORIAL_EVENT_TYPE_NPC_SHOT,
        eTUTORIAL_EVENT_TYPE_SHOT,
        eTUTORIAL_EVENT_TYPE_DRAG_LEFT_INGAME,
        eTUTORIAL_EVENT_TYPE_DRAG_RIGHT_INGAME,
        eTUTORIAL_EVENT_TYPE_WAIT_SHOT,
        eTUTORIAL_EVENT_TYPE_WAIT_PUT,
        eTUTORIAL_EVENT_TYPE_WAIT_CTRLZONE,
        eTUTORIAL_EVENT_TYPE_CLICK_NEXT,
        eTUTORIAL_EVENT_TYPE_CLICK_NEXT2,
        /// <summary>
        /// The six QUEST_ members, from START to COMPLETE, take 19 to 24 in order;
        /// WAIT_QUEST_COMPLTE stands apart at 31.
        /// </summary>
        eTUTORIAL_EVENT_TYPE_QUEST_START,
        eTUTORIAL_EVENT_TYPE_QUEST_SUCCESS,
        eTUTORIAL_EVENT_TYPE_QUEST_FAIL,
        eTUTORIAL_EVENT_TYPE_QUEST_CONCED,
        eTUTORIAL_EVENT_TYPE_QUEST_CLEAR,
        eTUTORIAL_EVENT_TYPE_QUEST_COMPLETE,
        eTUTORIAL_EVENT_TYPE_CLICK_TEXTBOX_JUMP_TUTORIAL,
        eTUTORIAL_EVENT_TYPE_TARGET_VIEW,
        eTUTORIAL_EVENT_TYPE_SHOT_END,
        eTUTORIAL_EVENT_TYPE_STAGE_START_TARGET,
        eTUTORIAL_EVENT_TYPE_CONTROL_EX,
        eTUTORIAL_EVENT_TYPE_PUTT_CONTROL_EX,
        eTUTORIAL_EVENT_TYPE_WAIT_QUEST_COMPLTE,
        eTUTORIAL_EVENT_TYPE_RETURN_SHOT,
        /// <summary>
        /// 33, one more than RETURN_SHOT and equal to the number of event members.
        /// </summary>
        eTUTORIAL_EVENT_TYPE_MAX,
    }

    /// <summary>
    /// Members run from 0 to 42. Of the names shared with TUTORIAL_TYPE, CREATE_CHARACTER,
    /// DIVISION_SELECT, STAND_BY_ROOM and ROUNDING have the same numbers there (0, 3, 5 and 6), but
    /// later ones do not: RESULT1 is 7 here and 14 in TUTORIAL_TYPE.
    /// </summary>
    public enum TUTORIAL_START_TYPE
    {
        eTUTORIAL_START_TYPE_CREATE_CHARACTER = 0,
        eTUTORIAL_START_TYPE_INTRO_MAIN_MENU,
        eTUTORIAL_START_TYPE_MAIN_MENU,
        eTUTORIAL_START_TYPE_DIVISION_SELECT,
        eTUTORIAL_START_TYPE_TOURNAMENT_SELECT,
        eTUTORIAL_START_TYPE_STAND_BY_ROOM,
        eTUTORIAL_START_TYPE_ROUNDING,
        eTUTORIAL_START_TYPE_RESULT1,
        eTUTORIAL_START_TYPE_RESULT2,
        eTUTORIAL_START_TYPE_UNPLAYABLE,
        eTUTORIAL_START_TYPE_RESULT2_HEART_BUY,
        eTUTORIAL_START_TYPE_ENCHANT,
        eTUTORIAL_START_TYPE_COMPOSE_MAIN,
        eTUTORIAL_START_TYPE_CAREER,
        eTUTORIAL_START_TYPE_MATCH_MAIN,
        eTUTORIAL_START_TYPE_GAMBLEMATCH_MAIN,
        eTUTORIAL_START_TYPE_FRIENDLYMATCH_MAIN,
        eTUTORIAL_START_TYPE_GRANDCHAMPION_MAIN,
        eTUTORIAL_START_TYPE_TOUR_MAIN,
        eTUTORIAL_START_TYPE_WORLDRANKING_MAIN,
        eTUTORIAL_START_TYPE_CUSTOM_MAIN,
        /// <summary>
        /// The four career tiers JUNIOR, AMATEUR, SEMIPRO and PRO are consecutive at 21 to 24, with
        /// CAREER_MISSION following at 25.
        /// </summary>
        eTUTORIAL_START_TYPE_CAREER_JUNIOR,
        eTUTORIAL_START_TYPE_CAREER_AMATEUR,
        eTUTORIAL_START_TYPE_CAREER_SEMIPRO,
        eTUTORIAL_START_TYPE_CAREER_PRO,
        eTUTORIAL_START_TYPE_CAREER_MISSION,
        eTUTORIAL_START_TYPE_INVENTORY,
        eTUTORIAL_START_TYPE_ITEM_ENCHANT,
        eTUTORIAL_START_TYPE_ITEM_TRANSCEND,
        eTUTORIAL_START_TYPE_ITEM_COMPOSE,
        eTUTORIAL_START_TYPE_ITEM_COMBINE,
        eTUTORIAL_START_TYPE_STAT_REWARD,
        eTUTORIAL_START_TYPE_SKILL_MAIN,
        eTUTORIAL_START_TYPE_MATCH_TOURNAMENT,
        eTUTORIAL_START_TYPE_GAMEMODE_SELECT,
        /// <summary>
        /// The END_ run starts at 35 with MATCH_CHALLENGE and ends at 42 with END_CUSTOM;
        /// TUTORIAL_TYPE lists END_FRIENDLYMATCH first and has no END_CUSTOM.
        /// </summary>
        eTUTORIAL_START_TYPE_END_MATCH_CHALLENGE,
        eTUTORIAL_START_TYPE_END_MATCH_TOURNAMENT,
        eTUTORIAL_START_TYPE_END_FRIENDLYMATCH,
        eTUTORIAL_START_TYPE_END_TOUR,
        eTUTORIAL_START_TYPE_END_WORLDCHAMPION,
        eTUTORIAL_START_TYPE_END_GRANDCHAMPION,
        eTUTORIAL_START_TYPE_END_ONEHOLE,
        eTUTORIAL_START_TYPE_END_CUSTOM,
        /// <summary>
        /// 43, one past END_CUSTOM.
        /// </summary>
        eTUTORIAL_START_TYPE_MAX,
    }

    public enum TUTORIAL_TYPE
    {
        eTUTORIAL_TYPE_CREATE_CHARACTER = 0,
        eTUTORIAL_TYPE_INTRO_CAREER_SELECT,
        eTUTORIAL_TYPE_CAREER_SELECT,
        eTUTORIAL_TYPE_DIVISION_SELECT,
        eTUTORIAL_TYPE_HOLE_SELECT,
        eTUTORIAL_TYPE_STAND_BY_ROOM,
        eTUTORIAL_TYPE_ROUNDING,
        eTUTORIAL_TYPE_EQUIPCLUB,
        eTUTORIAL_TYPE_EQUIPCLOTHES,
        eTUTORIAL_TYPE_EQUIPBALL,
        eTUTORIAL_TYPE_JUNIOR_DIVISION,
        eTUTORIAL_TYPE_USESKILL,
        eTUTORIAL_TYPE_USESKILL2,
        eTUTORIAL_TYPE_FREEROUNDING,
        eTUTORIAL_TYPE_RESULT1,
        eTUTORIAL_TYPE_RESULT2,
        eTUTORIAL_TYPE_CLOTHES_CHANCE,
        eTUTORIAL_TYPE_ROUND_SELECT,
        eTUTORIAL_TYPE_ACHIEVEMENT,
        eTUTORIAL_TYPE_MULTI,
        eTUTORIAL_TYPE_UNPLAYABLE,
        eTUTORIAL_TYPE_HEART,
        eTUTORIAL_TYPE_ENCHANT,
        eTUTORIAL_TYPE_MAIL_BOX,
        eTUTORIAL_TYPE_USEITEM,
        eTUTORIAL_TYPE_USEITEM2,
        eTUTORIAL_TYPE_CHARACTER_BUY,
        eTUTORIAL_TYPE_COMPOSE1,
        eTUTORIAL_TYPE_COMPOSE2,
        eTUTORIAL_TYPE_TOUR,
        eTUTORIAL_TYPE_CAREER_MAIN_SELECT,
        eTUTORIAL_TYPE_CAREER_MAIN_SELECT_1,
        /// <summary>
        /// ROUNDING_1 to ROUNDING_7 take 32 to 38, and the three hole steps after them take 39 to
        /// 41, all separate from plain ROUNDING at 6.
        /// </summary>
        eTUTORIAL_TYPE_ROUNDING_1,
        eTUTORIAL_TYPE_ROUNDING_2,
        eTUTORIAL_TYPE_ROUNDING_3,
        eTUTORIAL_TYPE_ROUNDING_4,
        eTUTORIAL_TYPE_ROUNDING_5,
        eTUTORIAL_TYPE_ROUNDING_6,
        eTUTORIAL_TYPE_ROUNDING_7,
        eTUTORIAL_TYPE_ROUNDING_HOLE01,
        eTUTORIAL_TYPE_ROUNDING_AIHOLE,
        eTUTORIAL_TYPE_ROUNDING_HOLE02,
        eTUTORIAL_TYPE_MATCH_1,
        eTUTORIAL_TYPE_CUSTOM_1,
        eTUTORIAL_TYPE_GAMBLE_1,
        eTUTORIAL_TYPE_FRIENDLY_1,
        eTUTORIAL_TYPE_TOUR_1,
        eTUTORIAL_TYPE_GRANDCHAMPION_1,
        eTUTORIAL_TYPE_WORLDRANKING_1,
        eTUTORIAL_TYPE_ENTER_MATCH,
        eTUTORIAL_TYPE_MATCH_SELECT,
        eTUTORIAL_TYPE_MATCH_RESULT,
        eTUTORIAL_TYPE_JUNIOR_1,
        eTUTORIAL_TYPE_AMATEUR_1,
        eTUTORIAL_TYPE_SEMIPRO_1,
        eTUTORIAL_TYPE_PRO_1,
        eTUTORIAL_TYPE_MISSION_1,
        eTUTORIAL_TYPE_ENTER_TOUR,
        eTUTORIAL_TYPE_ENTER_CUSTOM,
        eTUTORIAL_TYPE_ENTER_SKILL,
        eTUTORIAL_TYPE_ENTER_INVENTORY,
        eTUTORIAL_TYPE_CUSTOM_RESULT,
        eTUTORIAL_TYPE_TOUR_RESULT,
        eTUTORIAL_TYPE_GAMEMODE_SELECT,
        /// <summary>
        /// This END_ run takes 64 to 70 in a different order from TUTORIAL_START_TYPE:
        /// END_FRIENDLYMATCH is 64 here but 37 there, and END_MATCH_CHALLENGE is 66 here but 35
        /// there.
        /// </summary>
        eTUTORIAL_TYPE_END_FRIENDLYMATCH,
        eTUTORIAL_TYPE_END_TOUR,
        eTUTORIAL_TYPE_END_MATCH_CHALLENGE,
        eTUTORIAL_TYPE_END_MATCH_TOURNAMENT,
        eTUTORIAL_TYPE_END_WORLDCHAMPION,
        eTUTORIAL_TYPE_END_GRANDCHAMPION,
        eTUTORIAL_TYPE_END_ONEHOLE,
        eTUTORIAL_TYPE_MATCH_STAT_REWARD_1,
        eTUTORIAL_TYPE_LEARN_STAT,
        eTUTORIAL_TYPE_LEARN_SKILL,
        eTUTORIAL_TYPE_LEARN_ENCHANT,
        /// <summary>
        /// The four GAMESTART_SELECT steps take 75 to 78 and are the last real members.
        /// </summary>
        eTUTORIAL_TYPE_GAMESTART_SELECT_1,
        eTUTORIAL_TYPE_GAMESTART_SELECT_2,
        eTUTORIAL_TYPE_GAMESTART_SELECT_3,
        eTUTORIAL_TYPE_GAMESTART_SELECT_4,
        /// <summary>
        /// 79, the number of steps, because values start at 0.
        /// </summary>
        eTUTORIAL_TYPE_MAX,
    }
}
