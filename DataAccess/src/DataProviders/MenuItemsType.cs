/*
 * Three-value enum; with no explicit numbers WithColor is 0, so it is the default value.
 */
namespace DataAccess.DataProviders
{
    public enum MenuItemsType
    {
        WithColor,
        WithImage,
        WithoutMenu
    }
}
