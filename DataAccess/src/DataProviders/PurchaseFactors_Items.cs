/*
 * Header of a purchase factor whose decimal totals are stored independently. Nothing here
 * recomputes FinalAmount from TotalAmount, Tax, Discount or the product-level sums.
 */
using System;

namespace DataAccess.DataProviders
{
    public class PurchaseFactors_Items
    {
        public string Id { get; set; }
        public string Number { get; set; }
        /// <summary>
        /// When unset, a DateTime holds DateTime.MinValue, not null.
        /// </summary>
        public DateTime Date { get; set; }
        public string CustomerId { get; set; }
        public string UserId { get; set; }
        public decimal TotalAmount { get; set; }
        public decimal Tax { get; set; }
        public decimal Discount { get; set; }
        public decimal FinalAmount { get; set; }
        public string StoreHandlingId { get; set; }
        public string FactorComment { get; set; }
        public decimal ProductDiscounts { get; set; }
        public decimal ProductTax { get; set; }
    }
}
