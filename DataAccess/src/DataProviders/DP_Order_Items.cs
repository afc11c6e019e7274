/*
 * Holds one order with its number, saving user, person and address references, delivery details
 * and money fields, with all amounts and percentages stored as strings. Derived totals such as
 * FinalDiscount and FinalAmount are plain stored values, so whoever fills the object must keep
 * them consistent with their parts.
 */
using System;

namespace DataAccess.DataProviders
{
    public class DP_Order_Items
    {
        public string Id { get; set; }
        public string Number { get; set; }
        public string UserId { get; set; }
        public DateTime SaveDate { get; set; }
        public string PersonId { get; set; }
        public string PersonAddressId { get; set; }
        public string PersonDiscountPrecent { get; set; }
        public string PersonDiscountAmount { get; set; }
        /// <summary>
        /// Non-nullable like SaveDate, so an order without a delivery date still reads
        /// DateTime.MinValue.
        /// </summary>
        public DateTime DeliveryDate { get; set; }
        public string DeliveryType { get; set; }
        public string TotalAmount { get; set; }
        public string DeliveryPrecent { get; set; }
        public string DeliveryAmount { get; set; }
        public string DiscountPrecent { get; set; }
        public string DiscountAmount { get; set; }
        public string FinalDiscount { get; set; }
        public string TaxPrecent { get; set; }
        public string TaxAmount { get; set; }
        public string FinalAmount { get; set; }
        public string PrepaymentAmount { get; set; }
        public string Comment { get; set; }
        public string SalesmanId { get; set; }
        public string SalesmanPrecent { get; set; }
        public string SalesmanAmount { get; set; }
        public string CustomerSalesmanAmount { get; set; }
        public string CustomerSalesmanPrecent { get; set; }
        public string FactorSalesmanAmount { get; set; }
        public string TotalSalesmanAmount { get; set; }
        /// <summary>
        /// An int code that defaults to 0; the class gives no meaning to its values.
        /// </summary>
        public int Order_Type { get; set; }
    }
}
