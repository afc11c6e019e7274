/*
 * Groups the server, database name and login fields for one database entry, all held as strings
 * that start as null.
 */
namespace DataAccess.DataProviders
{
    public class DP_MainDataBaseItems
    {
        public string Id { get; set; }
        public string Servername { get; set; }

        public string DBName { get; set; }

        public string UserName { get; set; }
        public string Password { get; set; }
    }
}
