/*
 * Carries one pending factor header: date, customer and user ids, delivery details, discount, tax,
 * service and salesman figures, and payment and status codes. Most money values are strings, but
 * Tax_Amount, TaxPrecent, TotalServiceAmount, RoundDiscountAmount and a few others are decimals.
 * Callers therefore parse some fields and do arithmetic on others directly.
 */
using System;

namespace DataAccess.DataProviders
{
    public class DP_TempFactor
    {
        public string Id { get; set; }
        /// <summary>
        /// Date is a non-nullable DateTime, so an unset value reads as DateTime.MinValue rather
        /// than null.
        /// </summary>
        public DateTime Date { get; set; }
        public string CustomerId { get; set; }
        public string UserId { get; set; }
        public string DeliveryName { get; set; }
        public string DeliveryPhone { get; set; }
        public string DeliveryAddress { get; set; }
        public string PeykId { get; set; }
        public string TableNumber { get; set; }
        public string NumberPepole { get; set; }
        public string FactorDiscount { get; set; }
        public string ProductDiscount { get; set; }
        public string TotalAmount { get; set; }
        /// <summary>
        /// The string TaxAmount and the decimal Tax_Amount exist side by side and are set
        /// independently; nothing here keeps them in step.
        /// </summary>
        public string TaxAmount { get; set; }
        public decimal Tax_Amount { get; set; }
        public decimal TaxPrecent { get; set; }
        public string DriverAmount { get; set; }
        public string Comment { get; set; }
        public string SalesmanId { get; set; }
        public string SalesmanPrecent { get; set; }
        public string SalesmanAmount { get; set; }
        public decimal DiscountPrecentForItems { get; set; }
        public string DiscountPrecent { get; set; }
        public string DiscountAmount { get; set; }
        public string ServicePrecent { get; set; }
        public string ServiceAmount { get; set; }
        public decimal TotalServiceAmount { get; set; }
        public decimal RoundDiscountAmount { get; set; }
        public string FactorType { get; set; }
        public string CustomerDiscountPrecent { get; set; }
        public string CustomerDiscountAmount { get; set; }
        public string CustomerSalesmanAmount { get; set; }
        public string CustomerSalesmanPrecent { get; set; }
        public string FactorSalesmanAmount { get; set; }
        public string TotalSalesmanAmount { get; set; }
        public string FinalAmount { get; set; }
        /// <summary>
        /// TempFactorType and TempFactorId are ints that default to 0, while Id above is a string.
        /// </summary>
        public int TempFactorType { get; set; }
        public string FactorNumber { get; set; }
        public int TempFactorId { get; set; }
        public string CustomerSex { get; set; }
        public string CustomerCode { get; set; }
        public string CustomerReagentCode { get; set; }
        public string CustomerEmail { get; set; }
        /// <summary>
        /// DiscountCode is a long, so it starts at 0 rather than null when unset.
        /// </summary>
        public long DiscountCode { get; set; }
        public decimal CustomerClubAmount { get; set; }
        public int PaymentCode { get; set; }
        public string PaymentTitle { get; set; }
        public string PackageTitle { get; set; }
        public string CallCenterFactorId { get; set; }
        public string OrderCode { get; set; }
        public int StatusCode { get; set; }
        /// <summary>
        /// WeightTare is a decimal that defaults to 0 when unset.
        /// </summary>
        public decimal WeightTare { get; set; }
        public string btnTopFormTempFactorId { get; set; }
    }
}
