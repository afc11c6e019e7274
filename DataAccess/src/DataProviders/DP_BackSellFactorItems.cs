/*
 * Describes one line as string properties only, with no logic, so the count, the amount and both
 * percentages arrive as text and are not checked.
 */
namespace DataAccess.DataProviders
{
    public class DP_BackSellFactorItems
    {
        public string BackSellFactorId { get; set; }
        public string ProductId { get; set; }
        public string ProductCount { get; set; }
        public string ProductAmount { get; set; }
        public string TaxPrecent { get; set; }
        public string DiscountPrecent { get; set; }
        public string Comment { get; set; }
        public string StorageId { get; set; }
    }
}
