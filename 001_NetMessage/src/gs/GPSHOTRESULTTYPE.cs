/*
 * Lists the outcome kinds a shot or hole can earn, numbered from POWERSHOT (0) to PASSHOLE (18),
 * with GPSHOTRESULTTYPECOUNT equal to 19.
 */
namespace gs {
    public enum GPSHOTRESULTTYPE
    {
        POWERSHOT = 0,
        GOODSHOT,
        NICESHOT,
        PERFECTSHOT,
        FAIRWAY,
        GREEN,
        NICEAPPROACH,
        PAR,
        BIRDIE,
        EAGLE,
        ALBATROSS,
        HOLEINONE,
        CHIPIN,
        LONGPUTTING,
        HOLEINONEANOTHER,
        OB,
        WATER,
        UNPLAYABLE,

        PASSHOLE,
        GPSHOTRESULTTYPECOUNT
    }
}
