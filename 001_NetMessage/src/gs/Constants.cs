/*
 * Holds game-wide limits, font names and delays, plus helpers that turn text from data into
 * network enums and map local character types to and from their network numbers. Fashion set IDs
 * store the character type in the thousands place. FirstFashionSet builds such an ID, and
 * GetCharTypeByFashionSetID reads the type back.
 */
namespace gs
{
    static class Constants
    {
        public const byte MAX_ROUND_COUNT = 4;
        public const byte MAX_HOLE_COUNT = 18;
        public const byte MAX_ITEMSIZEKIND = 8;
        public const byte MAX_ITEMEFFECTCOUNT = 4;
        public const byte MAX_ITEMPACKAGE = 10;
        public const byte MAX_PLUSITEM = 3;

        public const byte MAX_BASEBODY_HAIRTYPE = 3;
        public const byte MAX_BASEBODY_HAIRCOLOR = 4;
        public const byte MAX_BASEBODY_FACETYPE = 4;
        public const byte MAX_BASEBODY_SKINCOLOR = 4;

        public const byte ENCHANT_ITEM_SELL_RANK = 0;

        public const float Font28Scale = 1.5f;

        public const string FONT_SMALL = "font20";
        public const string FONT_MIDDLE = "font30";
        public const string FONT_BIG = "font55";
        public const string FONT_ITEM_GRADE = "font28ItemGrade";
        
        public const string FONT_SMALL_OUTLINE = "font20OutLine";
        public const string FONT_INGAME = "font34InGame";
        public const string FONT_INGAME_MIDDLE = "font40InGame";

        public const string FONT_MAINMENU_SMALL = "font20_Main";
        public const string FONT_MAINMENU_MIDDLE = "font30_Main";
        public const string FONT_MAINMENU_BIG = "font55_Main";

        public const float DEFAULT_QUEST_REWARD_DELAY = 1f;

#region *Convert
        #region *enum to str
        /// <summary>
        /// The match ignores case because the text is lowercased first. Any text that is not one of
        /// the five names falls back to NORMAL_RANK instead of failing. A null argument throws on
        /// ToLower.
        /// </summary>
        public static NetMessage.eITEM_RANK GetStrToItemRank(string strItemRank)
        {
            if (strItemRank.ToLower().Equals("normal"))
                return NetMessage.eITEM_RANK.NORMAL_RANK;
            else if (strItemRank.ToLower().Equals("advanced"))
                return NetMessage.eITEM_RANK.ADVANCED_RANK;
            else if (strItemRank.ToLower().Equals("rare"))
                return NetMessage.eITEM_RANK.RARE_RANK;
            else if (strItemRank.ToLower().Equals("unique"))
                return NetMessage.eITEM_RANK.UNIQUE_RANK;
            else if (strItemRank.ToLower().Equals("legend"))
                return NetMessage.eITEM_RANK.LEGEND_RANK;
            else
                return NetMessage.eITEM_RANK.NORMAL_RANK;
        }

        public static NetMessage.eCHAR_GRADE GetStrToGrade(string strUserGrade)
        {
            // eGrade starts at CHAR_GRADE_MAX, so that value is returned unless StringToEnum
            // writes a parsed member into it. The input is uppercased and given a prefix, so "a"
            // is looked up as "CHAR_A".
            NetMessage.eCHAR_GRADE eGrade = NetMessage.eCHAR_GRADE.CHAR_GRADE_MAX;
            if( XMLUtil.StringToEnum<NetMessage.eCHAR_GRADE>("CHAR_"+strUserGrade.ToUpper(), ref eGrade) == false )
            {
                // A failed parse is only logged. The caller still gets eGrade back and has to
                // check the value itself.
                UnityEngine.Debug.LogError("GetStrToGrade Exception : " + strUserGrade);
            }
            return eGrade;
        }
        #endregion

        public static float NewBGScale
        {
            get
            {
                return 1.2820513f;
            }
        }

        public static int FirstFashionSet
        {
            // This needs RoomManager to have MyPlayer and its info already set. For example, a
            // charType of 2 gives 2 * 1000 + 101 = 2101.
            get { return ((int)RoomManager.Instance.MyPlayer.m_MyInfo.charType * 1000) + 101; }
        }

        public static int GetCharTypeByFashionSetID(int nFashionSetID)
        {
            // Integer division drops the last three digits, so 2101 / 1000 = 2, undoing the
            // packing done in FirstFashionSet.
            return nFashionSetID / 1000;
        }

        public static NetMessage.eCHAR_NUMBER ConvertCharTypeToCharNumber(CHAR_TYPE eCharType)
        {
            switch (eCharType)
            {
                case CHAR_TYPE.CHAR_TYPE_EVE: return NetMessage.eCHAR_NUMBER.EVE_CHAR;
                case CHAR_TYPE.CHAR_TYPE_DAVID: return NetMessage.eCHAR_NUMBER.DAVID_CHAR;
                case CHAR_TYPE.CHAR_TYPE_CHLOE: return NetMessage.eCHAR_NUMBER.CHLOE_CHAR;

                // Any type not listed falls back to DAVID_CHAR instead of throwing.
                default: return NetMessage.eCHAR_NUMBER.DAVID_CHAR;
            }
        }

        public static CHAR_TYPE ConvertCharNumberToCharType(NetMessage.eCHAR_NUMBER eCharNum)
        {
            switch (eCharNum)
            {
                case NetMessage.eCHAR_NUMBER.EVE_CHAR: return CHAR_TYPE.CHAR_TYPE_EVE;
                case NetMessage.eCHAR_NUMBER.DAVID_CHAR: return CHAR_TYPE.CHAR_TYPE_DAVID;
                case NetMessage.eCHAR_NUMBER.CHLOE_CHAR: return CHAR_TYPE.CHAR_TYPE_CHLOE;

                // The same fallback applies here, so the two converters give back the original
                // value only for the three listed characters.
                default: return CHAR_TYPE.CHAR_TYPE_DAVID;
            }
        }

#endregion
    }
}
