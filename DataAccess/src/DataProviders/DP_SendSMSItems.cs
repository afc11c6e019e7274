/*
 * Holds one outgoing SMS as auto-properties; RetId starts as null and the int State starts at 0.
 */
namespace DataAccess.DataProviders
{
    public class DP_SendSMSItems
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
