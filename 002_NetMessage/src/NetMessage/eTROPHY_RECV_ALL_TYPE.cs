/*
 * Star 0, GP 1, MAX 2; the two eTROPHY_ names take 3 and 4.
 */
namespace NetMessage {
  public enum eTROPHY_RECV_ALL_TYPE {
    TROPHY_RECV_STAR = 0,  // star
    TROPHY_RECV_GP,   // gp
    TROPHY_RECV_MAX,
    eTROPHY_RECV_ALL_TYPE_FOREVER = 3,
    eTROPHY_RECV_ALL_TYPE_NORMAL = 4,
  }
};
