/*
 * Data holder for an online-menu invoice. It carries customer, table and payment details,
 * percent-and-amount pairs for service, discount and tax, the line items and the totals.
 * ResMessage and ResId let one object carry both the data and a result status.
 */
using System;
using System.Web;

namespace AllaVex.Classes.OnlineMenu.FactorInfo
{
    public class MenuOnline_FactorInfo
    {
        public string Id { get; set; }
        public string PackNumber { get; set; }
        public string FactorNumber { get; set; }
        public string CustomerName { get; set; }
        public string CustomerMobile { get; set; }
        public string CustomerId { get; set; }
        public string TableId { get; set; }
        public string PaymentType { get; set; }
        public string PaymentTypeId { get; set; }
        public string Description { get; set; }
        /// <summary>
        /// Each Precent field sits beside a matching Amount field. This class stores both and
        /// derives neither from the other.
        /// </summary>
        public decimal ServicePrecent { get; set; }
        public decimal ServiceAmount { get; set; }
        public decimal DiscountPrecent { get; set; }
        public decimal DiscountAmount { get; set; }
        public decimal TaxPrecent { get; set; }
        public decimal TaxAmount { get; set; }
        public DateTime SendToBradeto { get; set; }
        public DateTime SaveDate { get; set; }
        public MenuOnline_FactorItemInfo[] Items { get; set; }
        public string ResMessage { get; set; }
        public int ResId { get; set; }
        /// <summary>
        /// The totals are stored values, and the class computes none of them from Items.
        /// </summary>
        public decimal TotalAmount { get; set; }
        public decimal FactorDiscount { get; set; }
        public decimal ProductDiscount { get; set; }
        public decimal TotalTaxAmount { get; set; }
        public decimal TotalServiceAmount { get; set; }
        public decimal TotalPackagingAmount { get; set; }
        public decimal TotalProductTaxAmount { get; set; }
        public decimal FinalAmount { get; set; }
    }
}
