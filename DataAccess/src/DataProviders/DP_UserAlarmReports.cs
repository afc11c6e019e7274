/*
 * Holds one report alarm for a user: its id, the user id and title, a report type, and three
 * untyped string parameters, Param1 to Param3.
 */
namespace DataAccess.DataProviders
{
    public class DP_UserAlarmReports
    {
        public string Id { get; set; }
        public string UserId { get; set; }

        public string UserTitle { get; set; }

        public string ReportType { get; set; }
        public string Param1 { get; set; }
        public string Param2 { get; set; }
        public string Param3 { get; set; }
    }
}
