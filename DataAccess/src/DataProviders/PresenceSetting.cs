/*
 * A settings record with IP, Port and DeviceSerial as strings and status, type and system as ints,
 * with no validation.
 */
namespace DataAccess.DataProviders
{
    public class PresenceSetting
    {
        public string Id { get; set; }
        public string IP { get; set; }
        /// <summary>
        /// Port is a string, so it must be parsed before use as a number.
        /// </summary>
        public string Port { get; set; }
        public string DeviceSerial { get; set; }
        public int Status { get; set; }
        public int DeviceType { get; set; }
        public int System_Id { get; set; }
        public string SystemText { get; set; }
        public string LastUpdateUserId { get; set; }
        public int IntervalGetDate { get; set; }
    }
}
