/*
 * Describes another database to connect to: server, instance, database name and login, plus flags
 * for being active, saving person time and printing, and an int FactorType.
 */
namespace DataAccess.DataProviders
{
    public class DP_OtherDatabaseInfo
    {
        public string GroupTitle { get; set; }
        public string GroupName { get; set; }
        public string ServerInstance { get; set; }
        public string SqlInstanceName { get; set; }
        public string DatabaseName { get; set; }
        public string Username { get; set; }
        public string Password { get; set; }
        public bool IsActive { get; set; }
        public bool SavePersonTime { get; set; }
        public int FactorType { get; set; }
        public bool IsPrint { get; set; }
    }
}
