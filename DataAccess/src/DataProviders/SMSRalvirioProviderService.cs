/*
 * Declares an internal class with no members, visible only within this assembly.
 */
namespace DataAccess.DataProviders
{
    class SMSRalvirioProviderService
    {
    }
}
