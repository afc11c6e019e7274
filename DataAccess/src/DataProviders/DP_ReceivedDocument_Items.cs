/*
 * Carries the header fields of one received document as plain auto-properties with no checks.
 * DiscountAmount is a decimal, and Check_OldDoc reads false until it is set.
 */
using System;

namespace DataAccess.DataProviders
{
    public class DP_ReceivedDocument_Items
    {
        public string Id { get; set; }
        public string Number { get; set; }
        public DateTime Date { get; set; }
        public int RefType { get; set; }
        public string RefId { get; set; }
        public string PersonId { get; set; }
        public decimal DiscountAmount { get; set; }
        public string SalesmanId { get; set; }
        public string ByName { get; set; }
        public string UserId { get; set; }
        public string Comment { get; set; }
        public bool Check_OldDoc { get; set; }
    }
}
