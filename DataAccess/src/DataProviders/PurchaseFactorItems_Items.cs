/*
 * One line of a purchase factor with price, discount, tax and final price as decimals. It also
 * holds branch-side values and per-item cost, payment and cargo fields. FactorId is a string, the
 * same type as PurchaseFactors_Items.Id.
 */
namespace DataAccess.DataProviders
{
    public class PurchaseFactorItems_Items
    {
        public string Id { get; set; }
        public string FactorId { get; set; }
        public string ProductId { get; set; }
        /// <summary>
        /// Count is a string while Price is decimal, so quantity math needs parsing first.
        /// </summary>
        public string Count { get; set; }
        public decimal Price { get; set; }
        public string Comment { get; set; }
        public int ItemType { get; set; }
        public decimal DiscountPrecent { get; set; }
        public decimal DiscountAmount { get; set; }
        public string StorageId { get; set; }
        public decimal TaxPrecent { get; set; }
        public decimal TaxAmount { get; set; }
        /// <summary>
        /// FinalPrice is stored, not derived from Price, DiscountAmount and TaxAmount, so whoever
        /// sets them keeps them consistent.
        /// </summary>
        public decimal FinalPrice { get; set; }
        public string Branch_ProductName { get; set; }
        public decimal Branch_Price { get; set; }
        public decimal Branch_DiscountPrecent { get; set; }
        public decimal PurchaseFactorItem_Cost { get; set; }
        public int PurchaseFactorItem_CalculateType { get; set; }
        public string PurchaseFactorItem_CostId { get; set; }
        public int PurchaseFactorItem_PayType { get; set; }
        public string PurchaseFactorItem_PayResId { get; set; }
        public string PurchaseFactorItem_CarNumber { get; set; }
        public string PurchaseFactorItem_CargoNumber { get; set; }
        /// <summary>
        /// Holds XML as plain text; no parsing happens here.
        /// </summary>
        public string DetailProduct_Xml { get; set; }
    }
}
