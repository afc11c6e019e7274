/*
 * Carries one record as settable properties with no behaviour; SaveDate, FromDate and ToDate are
 * non-nullable DateTime, DefaultCustomer is a bool, and the rest, WinnerCount included, are
 * strings.
 */
using System;

namespace DataAccess.DataProviders
{
    public class DP_CCLottery_Items
    {
        public string Id { get; set; }
        public DateTime SaveDate { get; set; }
        public string UserId { get; set; }
        public string Title { get; set; }
        public string DateType { get; set; }
        public DateTime FromDate { get; set; }
        public DateTime ToDate { get; set; }
        public string WinnerCount { get; set; }
        public string LotteryType { get; set; }
        public string LotteryTypeRefId { get; set; }
        public bool DefaultCustomer { get; set; }
        public string Comment { get; set; }
    }
}
