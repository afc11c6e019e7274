using System;
namespace DataAccess.DataProviders
{
    /// <summary>
    /// A notice (SMS) of an offer to send on a date. All fields but dates and flags are strings, including ids and amounts.
    /// </summary>
    public class DP_OffersManagement_Notices
    {
        public string OfferId { get; set; }
        public string SMSText { get; set; }
        public string SMS_LineId { get; set; }
        public DateTime SendDate { get; set; }
        public string Status { get; set; }
        public string Type { get; set; }
    }
}
