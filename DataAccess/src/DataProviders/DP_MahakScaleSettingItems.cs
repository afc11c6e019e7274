namespace DataAccess.DataProviders
{
    /// <summary>
    /// Mahak scale settings held in Parameters.DP_MahakScale.
    /// </summary>
    public class DP_MahakScaleSettingItems
    {
    }
}
