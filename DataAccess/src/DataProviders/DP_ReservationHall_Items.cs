/*
 * Holds one hall reservation as auto-properties with no logic. Counts is a string while Type and
 * Times are ints, and both alert dates stay DateTime.MinValue unless a caller sets them.
 */
using System;

namespace DataAccess.DataProviders
{
    public class DP_ReservationHall_Items
    {
        public string Id { get; set; }
        public int Type { get; set; }
        public DateTime Date { get; set; }
        public string HallId { get; set; }
        public string CustomerId { get; set; }
        public string FactorId { get; set; }
        public string Counts { get; set; }
        public int Times { get; set; }
        public string Comment { get; set; }
        public bool SysAlert { get; set; }
        public DateTime SysAlertDate { get; set; }
        public bool SMSAlert { get; set; }
        public DateTime SMSAlertDate { get; set; }
    }
}
