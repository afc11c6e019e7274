namespace DataAccess.DataProviders
{
    /// <summary>
    /// A main-menu item colour of Parameters.lstMenuColors; nothing in the repository reads its members.
    /// </summary>
    public class DP_MenuItemColors
    {
    }
}
