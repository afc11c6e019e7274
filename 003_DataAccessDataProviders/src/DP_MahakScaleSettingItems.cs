namespace DataAccess.DataProviders
{
    /// <summary>
    /// Mahak scale settings held in Parameters.DP_MahakScale; nothing in the repository reads its members.
    /// </summary>
    public class DP_MahakScaleSettingItems
    {
    }
}
