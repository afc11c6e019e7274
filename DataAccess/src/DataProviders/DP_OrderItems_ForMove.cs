/*
 * Carries one order line in a flat form keyed by ID and t_orderID. Every member is a string, so
 * quantities, amounts, tax and percentages arrive as text and need parsing before any arithmetic.
 */
namespace DataAccess.DataProviders
{
    public  class DP_OrderItems_ForMove
    {
        public string ID { get; set; }
        public string t_orderID { get; set; }
        public string t_productID { get; set; }
        public string t_dsca { get; set; }
        public string t_qana { get; set; }
        public string t_amta { get; set; }
        public string t_copr { get; set; }
        public string t_tax { get; set; }
        public string OnePrice { get; set; }
        /// <summary>
        /// The percentage and amount pairs are stored independently; nothing here derives one from
        /// the other.
        /// </summary>
        public string DiscountPrecent { get; set; }
        public string SalesmanPrecent { get; set; }
        public string SalesmanAmount { get; set; }
        public string ItemComment { get; set; }
        public string StorageId { get; set; }
        public string PackagingCostPrecent { get; set; }
        public string PackagingCostAmount { get; set; }
    }
}
