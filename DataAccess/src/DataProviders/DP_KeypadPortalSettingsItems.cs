/*
 * Settable properties with no logic; Id, Status and ServerId are ints, the rest are strings, and
 * PersonGroupsId is a single string.
 */
namespace DataAccess.DataProviders
{
    public class DP_KeypadPortalSettingsItems
    {
        public int Id { get; set; }
        public string UserId { get; set; }

        public int Status { get; set; }
        public int ServerId { get; set; }
        public string SendAddress { get; set; }
        public string PersonGroupsId { get; set; }
    }
}
