/*
 * Has the same seven properties as DP_SendSMSItems, but the two types are separate and nothing
 * here converts between them.
 */
namespace DataAccess.DataProviders
{
    public class DP_SendSMSServiceItems
    {
        public string Id { get; set; }
        public string LineNumber { get; set; }
        public string Number { get; set; }
        public string Message { get; set; }
        public bool IsFlash { get; set; }
        public string RetId { get; set; }
        public int State { get; set; }
    }
}
