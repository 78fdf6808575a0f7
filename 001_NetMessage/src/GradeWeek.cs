/// <summary>
/// The weekly grade rewards: the tour ticket and the boost ticket each run their own cycle.
/// </summary>
public class GradeWeek
{
    public enum GRADEWEEK_TICKET_TYPE
    {
        GRADEWEEK_TICKET_TYPE_TOUR = 0,
        GRADEWEEK_TICKET_TYPE_BOOST,
        GRADEWEEK_TICKET_TYPE_MAX,
    }
}
