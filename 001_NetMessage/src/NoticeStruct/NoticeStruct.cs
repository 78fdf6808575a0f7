/*
 * Numbers notice categories, content types and control kinds. Each enum counts up from 0 with no
 * explicit values after the first, and a closing COUNT member equals the number of real members.
 */
namespace NoticeStruct
{
    public enum NOTICE_CATEGORY
    {
        eNOTICE_CATEGORY_FIRST = 0,
        eNOTICE_CATEGORY_MAINMENU,
        eNOTICE_CATEGORY_COUNT,
    }

    public enum NOTICE_TYPE
    {
        eNOTICE_TEXT = 0,
        eNOTICE_TEXT_TIME,
        eNOTICE_IMAGE,
        eNOTICE_UPDATE,
        eNOTICE_CHECKBOX,
        eNOTICE_COUNT,
    }

    /// <summary>
    /// COUNT is 13: the five UPDATE_ members take 1 to 5, AFTER and HOMEPAGE take 6 and 7, and the
    /// five REVIEW_ members take 8 to 12.
    /// </summary>
    public enum NOTICE_CTRL_TYPE
    {
        eNOTICE_CTRL_CHECKBOX = 0,
        eNOTICE_CTRL_UPDATE_IOS,
        eNOTICE_CTRL_UPDATE_ANDROID,
        eNOTICE_CTRL_UPDATE_TSTORE,
        eNOTICE_CTRL_UPDATE_OLLEH,
        eNOTICE_CTRL_UPDATE_SAMSUNG_APPS,
        eNOTICE_CTRL_AFTER,
        eNOTICE_CTRL_HOMEPAGE,
        eNOTICE_CTRL_REVIEW_IOS,
        eNOTICE_CTRL_REVIEW_ANDROID,
        eNOTICE_CTRL_REVIEW_TSTORE,
        eNOTICE_CTRL_REVIEW_OLLEH,
        eNOTICE_CTRL_REVIEW_SAMSUNG_APPS,
        eNOTICE_CTRL_COUNT,
    }
}
