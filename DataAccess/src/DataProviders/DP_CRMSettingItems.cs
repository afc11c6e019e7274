namespace DataAccess.DataProviders
{
    /// <summary>
    /// SQL Server connection of the CRM database; an empty Username means integrated security.
    /// </summary>
    public class DP_CRMSettingItems
    {
        public string ServerInstance { get; set; }
        public string DatabaseName { get; set; }
        public string Username { get; set; }
        public string Password { get; set; }
    }
}
