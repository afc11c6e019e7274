/*
 * Holds one item row tied to its parent by FactorId. The product, count, price, percent and amount
 * values are all strings, and only TempFactorType is an int. For example, Count "3" and OnePrice
 * "2500" must both be parsed before they can be multiplied to give 7500.
 */
namespace DataAccess.DataProviders
{
    public class DP_TemFactorItem
    {
        public string Id { get; set; }
        public string FactorId { get; set; }
        public string ProductId { get; set; }
        public string ProductFullName { get; set; }
        public string Count { get; set; }
        public string OnePrice { get; set; }
        public string DiscountPrecent { get; set; }
        public string TaxPrecent { get; set; }
        public string PackagingcCostPrecent { get; set; }
        public string PackagingcCostAmount { get; set; }
        public string SalesmanPrecent { get; set; }
        public string SalesmanAmount { get; set; }
        public string ItemComment { get; set; }
        public string StorageId { get; set; }
        public int TempFactorType { get; set; }
        public string Barcode { get; set; }
        public string WeightTareFix { get; set; }
    }
}
