using System;
namespace DataAccess.DataProviders
{
    /// <summary>
    /// A sale factor's header as saved after its items. All fields but dates and flags are strings, including ids and amounts.
    /// </summary>
    public class DP_Factor
    {
        public string Change { get; set; }
        public string CustomerDiscountAmount { get; set; }
        /// <summary>
        /// Property names, including the Precent spelling, are used as they stand. Renaming one
        /// changes every caller that sets or reads it.
        /// </summary>
        public string CustomerDiscountPrecent { get; set; }
        public string CustomerId { get; set; }
        public string CustomerName { get; set; }
        public string CustomerSalesmanAmount { get; set; }
        public string CustomerSalesmanPrecent { get; set; }
        /// <summary>
        /// A value type, so an unset Date is DateTime.MinValue rather than null.
        /// </summary>
        public DateTime Date { get; set; }
        public string DeliverTo1 { get; set; }
        public string DeliverTo2 { get; set; }
        public string DeliverTo3 { get; set; }
        public string Discount { get; set; }
        public string DiscountAmount { get; set; }
        public string DiscountPrecent { get; set; }
        public string DiscountPrecentForItems { get; set; }
        public string DriverAmount { get; set; }
        public string FactorSalesmanAmount { get; set; }
        public string FactorType { get; set; }
        public string FinalAmount { get; set; }
        public string FoodCourt_GroupId { get; set; }
        public string FromMobile { get; set; }
        public string Gst { get; set; }
        public string Id { get; set; }
        public string IsPrinted { get; set; }
        public string NumberPepole { get; set; }
        public string OfferId { get; set; }
        public string OfferType { get; set; }
        public string OfferValue { get; set; }
        public string PayAmount { get; set; }
        public string PaymentMethod { get; set; }
        public string PersonId_InCentral { get; set; }
        public string PeykId { get; set; }
        public string PosResult { get; set; }
        public string ReagentId { get; set; }
        public string ReagentName { get; set; }
        public string RoundDiscountAmount { get; set; }
        public string SalesmanAmount { get; set; }
        public string SalesmanId { get; set; }
        public string SalesmanPrecent { get; set; }
        public string ServiceAmount { get; set; }
        public string ServicePrecent { get; set; }
        /// <summary>
        /// One of only two non-string fields, with Date. It defaults to false.
        /// </summary>
        public bool SetServerDate { get; set; }
        public string Show { get; set; }
        public string SoldTo1 { get; set; }
        public string SoldTo2 { get; set; }
        public string SoldTo3 { get; set; }
        public string SystemId { get; set; }
        public string TableNumber { get; set; }
        /// <summary>
        /// TaxAmount and Tax_Amount are two distinct properties. Setting one leaves the other
        /// untouched.
        /// </summary>
        public string TaxAmount { get; set; }
        public string TaxPrecent { get; set; }
        public string Tax_Amount { get; set; }
        /// <summary>
        /// TempFactorId and Id are separate fields, and both are text.
        /// </summary>
        public string TempFactorId { get; set; }
        public string TotalSalesmanAmount { get; set; }
        public string TotalServiceAmount { get; set; }
        public string UserId { get; set; }
        public string UserName { get; set; }
    }
}
