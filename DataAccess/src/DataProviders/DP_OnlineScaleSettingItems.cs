namespace DataAccess.DataProviders
{
    /// <summary>
    /// SQL Server connection of an online scale's database (Dibal, Sadr, Karin, Radin, DibalNew, Saba);
    /// an empty UserName means integrated security.
    /// </summary>
    public class DP_OnlineScaleSettingItems
    {
        public string SqlInstance { get; set; }
        public string DBName { get; set; }
        public string UserName { get; set; }
        public string Password { get; set; }
    }
}
