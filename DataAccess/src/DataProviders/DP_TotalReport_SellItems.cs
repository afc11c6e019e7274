/*
 * Collects the filters for a sales report: text matches for names, addresses and labels, ids for
 * user, customer and product, and From/To pairs that bound numbers, dates, amounts and counts.
 * Except for the dates, every bound is a string, so the caller decides how to parse each one and
 * how to treat an empty or null value.
 */
using System;

namespace DataAccess.DataProviders
{
    public class DP_TotalReport_SellItems
    {

        public string FactorShow { get; set; }

        public string CustomerName { get; set; }

        public string CustomerPhone { get; set; }

        public string CustomerAddress { get; set; }

        public string UserName { get; set; }

        public string Comment { get; set; }

        public string DriverName { get; set; }

        public string SalesmanName { get; set; }

        public string ProductName { get; set; }

        public string TableNumber { get; set; }

        public string PayType { get; set; }

        public string Category { get; set; }

        public string UnitText { get; set; }

        public string CustomerGroup { get; set; }

        public string FactorType2Text { get; set; }

        public string UserId { get; set; }

        public string CustomerId { get; set; }

        public string ProductId { get; set; }

        public string FromNumber { get; set; }

        public string ToNumber { get; set; }

        /// <summary>
        /// FromDate and ToDate are non-nullable, so an unset range reads as DateTime.MinValue at
        /// both ends.
        /// </summary>
        public DateTime FromDate { get; set; }

        public DateTime ToDate { get; set; }

        /// <summary>
        /// Each amount filter below is a From/To string pair. For example, FromItemAmount "1000"
        /// and ToItemAmount "5000" bound one figure, but nothing here checks that From is not
        /// greater than To.
        /// </summary>
        public string FromItemAmount { get; set; }
        public string ToItemAmount { get; set; }

        public string FromTaxAmount { get; set; }
        public string ToTaxAmount { get; set; }

        public string FromDriverAmount { get; set; }
        public string ToDriverAmount { get; set; }

        public string FromServiceAmount { get; set; }
        public string ToServiceAmount { get; set; }

        public string FromDiscountAmount { get; set; }
        public string ToDiscountAmount { get; set; }

        public string FromFinalAmount { get; set; }
        public string ToFinalAmount { get; set; }

        public string FromPayAmount { get; set; }
        public string ToPayAmount { get; set; }

        public string FromRemainAmount { get; set; }
        public string ToRemainAmount { get; set; }

        public string FromSalesmanAmount { get; set; }
        public string ToSalesmanAmount { get; set; }

        /// <summary>
        /// The product count and product amount pairs use the same string From/To form as the money
        /// filters.
        /// </summary>
        public string FromProductCount { get; set; }
        public string ToProductCount { get; set; }

        public string FromProductAmount { get; set; }
        public string ToProductAmount { get; set; }

        public string Barcode { get; set; }

        /// <summary>
        /// Shift is a plain boolean that defaults to false.
        /// </summary>
        public bool Shift { get; set; }

        public string FactorStatusText { get; set; }
    }
}
