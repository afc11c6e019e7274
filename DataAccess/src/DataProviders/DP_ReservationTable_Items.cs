/*
 * Holds one table reservation from FromDate to ToDate as plain auto-properties. Nothing here
 * checks that FromDate comes before ToDate, and each alert flag carries its own date.
 */
using System;

namespace DataAccess.DataProviders
{
    public class DP_ReservationTable_Items
    {
        public string Id { get; set; }
        public string TableId { get; set; }
        public string CustomerId { get; set; }
        public DateTime FromDate { get; set; }
        public DateTime ToDate { get; set; }
        public string FactorId { get; set; }
        public string Counts { get; set; }
        public string Comment { get; set; }
        public bool SysAlert { get; set; }
        public DateTime SysAlertDate { get; set; }
        public bool SMSAlert { get; set; }
        public DateTime SMSAlertDate { get; set; }
    }
}
