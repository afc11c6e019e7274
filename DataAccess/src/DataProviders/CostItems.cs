/*
 * Carries one record as settable properties with no logic; every value except Date is a string,
 * Amount included, so any numeric use needs parsing by the caller.
 */
using System;

namespace DataAccess.DataProviders
{
    public class CostItems
    {
        public String Id { get; set; }
        public DateTime Date { get; set; }
        public String UserName { get; set; }
        public String Comment { get; set; }
        public String Amount { get; set; }
        public String SubCostId { get; set; }
        public String UserId { get; set; }
        public String CostName { get; set; }
        public String SubCostName { get; set; }
        public String PayType { get; set; }
    }
}
