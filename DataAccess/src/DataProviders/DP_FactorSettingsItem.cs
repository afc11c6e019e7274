namespace DataAccess.DataProviders
{
    /// <summary>
    /// Factor print settings held in Parameters.DP_FactorSettings.
    /// </summary>
    public class DP_FactorSettingsItem
    {
    }
}
