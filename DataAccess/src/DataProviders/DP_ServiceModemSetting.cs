/*
 * Declares an empty class visible only inside its own assembly.
 */
namespace DataAccess.DataProviders
{
    internal class DP_ServiceModemSetting
    {
    }
}
