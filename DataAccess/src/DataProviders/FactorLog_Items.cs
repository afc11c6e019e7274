/*
 * Holds one log entry tied to FactroId and FactorType, with the logging user, an int LogType, a
 * LogRefId and a LogComment.
 */
namespace DataAccess.DataProviders
{
    public class FactorLog_Items
    {
        public int FactorType { get; set; }
        public string FactroId { get; set; }
        public string LogUserId { get; set; }
        public int LogType { get; set; }
        public string LogRefId { get; set; }
        public string LogComment { get; set; }
    }
}
