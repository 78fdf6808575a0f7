/*
 * Enums for ball lie and motion, camera modes, shop buying, character grades and types, clubs,
 * courses, outfit parts, friend states, gauge factors and hole areas. Most end in a COUNT or MAX
 * member equal to the number of members before it, which fits sizing arrays or bounding loops.
 * Members placed after that bound, and gaps in the numbering, fall outside such ranges.
 */
namespace gs {
    public enum BALLANGLEOBJECTTYPE
    {
        TEE,
        GREEN,
        FAIRWAY,
        SEMIROUGH,
        HEAVYROUGH,
        BUNKER,
        BUNKEREGG,
        ROAD,
        COUNT,
    };

    public enum BALLSTATE
    {
        BS_STOP,
        BS_FLY,
        BS_ROLL,
        BS_BOUND,
        BS_WAITBEZIER,
        BS_COUNT,
    }

    public enum BALLEXTRASTATE
    {
        BES_NONE,
        BES_BUNKEREGG,
        BEG_ROUGHFLOAT,
        BES_PREFERREDLIE,
        BES_WATER,
        BES_TREETOP,
        /// <summary>
        /// BEG_COUNT is 6, the number of states from BES_NONE (0) to BES_TREETOP (5).
        /// </summary>
        BEG_COUNT,
    }

    public enum BGCAMERAMODE
    {
        BGCAMERAMODE_NOUSE,
        BGCAMERAMODE_LOADING,
        BGCAMERAMODE_GUIIMAGE,
        BGCAMERAMODE_SCREENCAPTURE,
        BGCAMERAMODE_SCREENFADE,
        BGCAMERAMODE_SCREENFADEUNDERUI,
        BGCAMERAMODE_NONE_MATCH_ASPECT,
        BGCAMERAMODE_COUNT
    }

    public enum BUY_CATEGORY_TYPE
    {
        BUY_CATEGORY_CLUB = 0,
        BUY_CATEGORY_FASHION,
        BUY_CATEGORY_USE,
        BUY_CATEGORY_HOT,
        BUY_CATEGORY_GOLFBAG,
        BUY_CATEGORY_ETC,
        BUY_CATEGORY_CHIP,
        /// <summary>
        /// BUY_CATEGORY_MAX is 7, so TYPE_LIFE, valued 8, falls outside anything sized or bounded
        /// by it.
        /// </summary>
        BUY_CATEGORY_MAX,
        // life goods (a category of its own: the buy boxes send them as packages)
        TYPE_LIFE,

        // spellings parts of the client use for the same categories
        BUY_PERMANENT = BUY_CATEGORY_CLUB,
        FASHION_SET = BUY_CATEGORY_FASHION,
        NORMAL = BUY_CATEGORY_USE,
        PACKAGE = BUY_CATEGORY_HOT, BUY_CATEGORY_PACKAGE_EXPANTION_ELEMENTS = BUY_CATEGORY_HOT,
        INAPP = BUY_CATEGORY_ETC,
        BUY_IMMEDIATE = BUY_CATEGORY_CHIP, EBCT_CASH = BUY_CATEGORY_CHIP,
    }

    public enum BUY_METHOD
    {
        BUY_METHOD_HOUR = 0,
        /// <summary>
        /// Every alias below equals 1, so there are only two buying methods: by hour (0) and by
        /// count (1).
        /// </summary>
        BUY_METHOD_NUMBER,

        // spellings parts of the client use for buying by count
        EBYT_COUNT = BUY_METHOD_NUMBER, ITEM = BUY_METHOD_NUMBER, ITEMVALUE = BUY_METHOD_NUMBER, MULTIPLE_ONLY = BUY_METHOD_NUMBER, ONCE = BUY_METHOD_NUMBER,
    }

    public enum CHAR_GRADE
    {
        CHAR_GRADE_NONE = 0,
        CHAR_GRADE_BEGINNER,
        CHAR_GRADE_JUNIOR,
        CHAR_GRADE_AMATEUR,
        CHAR_GRADE_SEMIPRO,
        CHAR_GRADE_PRO,
        CHAR_GRADE_TOURPRO,
        CHAR_GRADE_NATIONALMAN,
        CHAR_GRADE_WORLDCLASS,
        CHAR_GRADE_MASTERPRO,
        CHAR_GRADE_HONOREDPRO,
        CHAR_GRADE_LEGEND,
        CHAR_GRADE_ALL,
        /// <summary>
        /// CHAR_GRADE_GRADE_MAX equals CHAR_GRADE_ALL, 12, the number of grades from NONE through
        /// LEGEND.
        /// </summary>
        CHAR_GRADE_GRADE_MAX = CHAR_GRADE.CHAR_GRADE_ALL
    }

    public enum CHAR_TYPE
    {
        CHAR_TYPE_BERT = 0,
        CHAR_TYPE_SOHEE = 1,
        CHAR_TYPE_PATRICK = 2,
        CHAR_TYPE_ALTHEA = 3,
        /// <summary>
        /// Value 4 has no character, so the numbering jumps from 3 to 5.
        /// </summary>
        CHAR_TYPE_EVE = 5,
        CHAR_TYPE_DAVID = 6,
        CHAR_TYPE_CHLOE = 7,
        CHAR_TYPE_ALL = 8,
        /// <summary>
        /// CHAR_TYPE_ALL and CHAR_TYPE_COUNT are both 8. An array of COUNT slots indexed by
        /// character has eight entries, and index 4 matches no named character.
        /// </summary>
        CHAR_TYPE_COUNT = 8,
    };

    public enum CLUBTYPE
    {
        CT_1W,
        CT_3W,
        CT_5W,
        CT_3I,
        CT_4I,
        CT_5I,
        CT_6I,
        CT_7I,
        CT_8I,
        CT_9I,
        CT_PW,
        CT_AW,
        CT_SW,
        CT_LP,
        CT_MP,
        CT_SP,
        /// <summary>
        /// CT_COUNT is 16, one past CT_SP (15).
        /// </summary>
        CT_COUNT,
        // the club option table's "any club"
        MAX_COUNT = CT_COUNT,
    };

    public enum COURSE
    {
        COURSE_SAWGRASSNINEHOLE,
        COURSE_KYOTO,
        COURSE_INTERLAKEN,
        COURSE_SAWGRASS,
        COURSE_WHITECLIFF,
        COURSE_SEQUOIA,
        COURSE_SANDOCEAN,

        COURSE_COUNT,
    };

    public enum FASHIONTYPE
    {
        FT_HAIR = 0,
        FT_FACE = 1,
        FT_BODY = 2,
        FT_HAND = 3,
        FT_BODY2 = 4,
        FT_SHOE = 5,
        FT_CAP = 6,
        FT_GLASS = 7,
        /// <summary>
        /// FT_COUNT is 8, so an array sized by it holds only parts 0 to 7. NONE (-1) and HEAD,
        /// NECKLACE and BRACELET (9 to 11) lie outside it and must not index it.
        /// </summary>
        FT_COUNT = 8,
        // no part, and the optional accessory parts the model loader skips when missing
        NONE = -1,
        HEAD = 9,
        NECKLACE = 10,
        BRACELET = 11,
    };

    public enum FRIENDREWARDTYPE
    {
        FRT_NONE = 0,
        FRT_DRINK,
        FRT_COUNT
    }

    public enum FRIENDSINVITESTATE
    {
        FIS_NOTAVAILABLE = 0,
        FIS_AVAILABLE,
        FIS_INVITE,
        FIS_ROOM,
        FIS_COUNT,
        /// <summary>
        /// DENY is 5, after FIS_COUNT (4), so a range bounded by the count leaves it out. The names
        /// after it reuse 0, 1 and 3.
        /// </summary>
        DENY,
        NONE = FIS_NOTAVAILABLE,
        AVAILABLE = FIS_AVAILABLE,
        PLAYING = FIS_ROOM,
    }

    public enum GAUGEFACTORTYPE
    {
        GF_TGREEN = 0,
        GF_FAIRWAY,
        GF_GREEN,
        GF_HOLE,
        GF_CARA,
        GF_SEMIROUGH,
        GF_HEAVYROUGH,
        GF_BUNKER,
        GF_ROAD,
        GF_SEMIROUGHFLOAT,
        GF_BUNKEREGG,
        GF_BUNKERSHOT,
        GF_SEMIROUGHSHOT,
        GF_HEAVYROUGHSHOT,
        GF_CARTROADSHOT,
        GF_SEMIROUGHFLOATSHOT,
        /// <summary>
        /// GF_COUNT is 16. The factors ending in SHOT (11 to 15) come after the surface factors (0
        /// to 10) and do not share their values.
        /// </summary>
        GF_COUNT,
    }

    public enum HOLEAREA
    {
        HOLEAREA_NOTHOLEAREA,
        HOLEAREA_OUTSIDE,
        HOLEAREA_ARROUND,
        HOLEAREA_OVER,
        HOLEAREA_BOTTOM,
        HOLEAREA_EDGE,
        HOLEAREA_WALL,
        HOLEAREA_NEAR,
        /// <summary>
        /// HOLEAREA_COUNT is 8, one past HOLEAREA_NEAR (7).
        /// </summary>
        HOLEAREA_COUNT,
    }
}
