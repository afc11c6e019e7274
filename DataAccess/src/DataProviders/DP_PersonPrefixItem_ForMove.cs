/*
 * A plain record of id, code and title strings, plus an IsDefault flag that starts as false.
 */
namespace DataAccess.DataProviders
{
    public class DP_PersonPrefixItem_ForMove
    {
        public string Id { get; set; }
        public string Code { get; set; }
        public string Title { get; set; }
        public bool IsDefault { get; set; }
    }
}
