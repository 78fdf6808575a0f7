/*
 * Numbers mailbox kinds and the kinds of delete-all request; MAIL_DELETE_MAX takes 2, their count.
 */
namespace NetMessage {
  public enum eMAILBOX_TYPE {
    MAILBOX_REWARD = 0,
    MAILBOX_SYSTEM = 1,
    MAILBOX_NORMAL = 2,
    ANNOUNCEMENT = 3,
    PERSONAL = 4,
    USER_PAGE = 5,
    eTY_ALLMAIL = 6,
  }

  public enum eMAIL_ALL_DELETE_TYPE {
    MAIL_DELETE_NORMAL = 0,
    MAIL_DELETE_SENDMAIL = 1,
    MAIL_DELETE_MAX,
  }
};
