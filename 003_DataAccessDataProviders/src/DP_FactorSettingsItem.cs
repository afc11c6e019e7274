namespace DataAccess.DataProviders
{
    /// <summary>
    /// Factor print settings held in Parameters.DP_FactorSettings; nothing in the repository reads its members.
    /// </summary>
    public class DP_FactorSettingsItem
    {
    }
}
