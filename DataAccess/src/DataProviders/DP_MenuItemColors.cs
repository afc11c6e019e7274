namespace DataAccess.DataProviders
{
    /// <summary>
    /// A main-menu item colour of Parameters.lstMenuColors.
    /// </summary>
    public class DP_MenuItemColors
    {
    }
}
