/*
 * Carries one order header in a flat form keyed by t_orderID, mostly as strings. It holds customer
 * and staff references, three sold-to and three delivered-to lines, and many amount and percentage
 * fields for tax, discount, service and salesman shares. None of these values is computed or
 * checked here. Totals such as t_orderTotal or TotalSalesmanAmount are stored exactly as given,
 * separately from their parts.
 */
using System;

namespace DataAccess.DataProviders
{
    public class DP_Order_ForMove
    {
        public string t_orderID { get; set; }
        public string t_customer { get; set; }
        public string t_staff { get; set; }
        public string t_staffString { get; set; }
        public string t_soldTo1 { get; set; }
        public string t_soldTo2 { get; set; }
        public string t_soldTo3 { get; set; }
        public string t_deliveredTo1 { get; set; }
        public string t_deliveredTo2 { get; set; }
        public string t_deliveredTo3 { get; set; }
        public string t_orderNotes { get; set; }
        public string t_paymentMethod { get; set; }
        public string t_gst { get; set; }
        public string t_discount { get; set; }
        public string t_orderTotal { get; set; }
        public string t_given { get; set; }
        public string t_change { get; set; }
        /// <summary>
        /// t_date and SaveDate are both non-nullable DateTime, so each reads DateTime.MinValue when
        /// not assigned; the two are independent values.
        /// </summary>
        public DateTime t_date { get; set; }
        public string isPrinted { get; set; }
        public string fromMobile { get; set; }
        public string t_show { get; set; }
        public string t_customerID { get; set; }
        public string t_driver { get; set; }
        public string numberOfPeople { get; set; }
        public string FactorNumber { get; set; }
        public string ReSend { get; set; }
        /// <summary>
        /// TaxAmount and Tax_Amount are two separate properties with no link between them, so
        /// setting one leaves the other unchanged.
        /// </summary>
        public string TaxAmount { get; set; }
        public string DriverAmount { get; set; }
        public string SalesmanId { get; set; }
        public string SalesmanPrecent { get; set; }
        public string SalesmanAmount { get; set; }
        public string DiscountPrecent { get; set; }
        public string DiscountAmount { get; set; }
        public string ServicePrecent { get; set; }
        public string ServiceAmount { get; set; }
        public string FactorType { get; set; }
        /// <summary>
        /// Customer, factor and total salesman values each have their own member. A caller that
        /// changes one part must update TotalSalesmanAmount itself, since nothing here recalculates
        /// it.
        /// </summary>
        public string CustomerDiscountPrecent { get; set; }
        public string CustomerDiscountAmount { get; set; }
        public string CustomerSalesmanAmount { get; set; }
        public string CustomerSalesmanPrecent { get; set; }
        public string FactorSalesmanAmount { get; set; }
        public string TotalSalesmanAmount { get; set; }
        public string TaxPrecent { get; set; }
        public string DiscountPrecentForItems { get; set; }
        public string Tax_Amount { get; set; }
        public string TotalServiceAmount { get; set; }
        public string RoundDiscountAmount { get; set; }
        public string PersonId_InCentral { get; set; }
        public string ReagentId { get; set; }
        public string ReagentName { get; set; }
        public DateTime SaveDate { get; set; }
        public string ordersColor { get; set; }
    }
}
