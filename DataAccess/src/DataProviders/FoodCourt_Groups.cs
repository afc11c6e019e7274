/*
 * Describes one group entry with pack number, names, admin, phone and connection details such as
 * SQL instance, server IP and database names. Every value is a string, RentPrecent included, so
 * percentages need parsing.
 */
namespace DataAccess.DataProviders
{
    public class FoodCourt_Groups
    {
        public string Id { get; set; }
        public string PackNumber { get; set; }

        public string GroupName { get; set; }

        public string AdminName { get; set; }

        public string SqlInstanceName { get; set; }

        public string Phone { get; set; }

        public string ServerIP { get; set; }

        public string DatabaseName { get; set; }

        public string BackupDataBaseName { get; set; }

        public string UserId { get; set; }

        public string CallCenterStatus { get; set; }

        public string GroupTitle { get; set; }

        public string RentPrecent { get; set; }
    }
}
