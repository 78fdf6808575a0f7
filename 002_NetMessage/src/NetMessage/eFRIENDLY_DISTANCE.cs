/*
 * Numbers four friendly distances 0 to 3; eFRIENDLY_DISTANCE_30 skips to 5.
 */
namespace NetMessage {
  public enum eFRIENDLY_DISTANCE {
    FRIENDLY_DIST_1 = 0,
    FRIENDLY_DIST_2 = 1,
    FRIENDLY_DIST_3 = 2,
    FRIENDLY_DIST_4 = 3,
    eFRIENDLY_DISTANCE_30 = 5,
  };
};
