/*
 * Flat snapshot of one product: names, barcode, two units with a formula, prices, discount, tax,
 * packaging cost, salesman share and storage. Numeric types are mixed, so conversions matter.
 */
namespace DataAccess.DataProviders
{
    public class ProductInfoItmes
    {
        /// <summary>
        /// Id is a long here, unlike the string ids of the other records in this folder, so
        /// matching them needs a conversion.
        /// </summary>
        public long Id { get; set; }
        public string ProductName { get; set; }
        public string ProductName2 { get; set; }
        public string Barcode { get; set; }
        public int Unit1 { get; set; }
        public string Unit1Text { get; set; }
        public int Unit2 { get; set; }
        public string Unit2Text { get; set; }
        public bool UnitsFormulaActive { get; set; }
        /// <summary>
        /// A float, unlike the decimal percent fields, so it carries binary rounding error that the
        /// decimal fields do not.
        /// </summary>
        public float UnitsFormula { get; set; }
        /// <summary>
        /// These prices are strings and must be parsed before any arithmetic.
        /// </summary>
        public string SellPrice { get; set; }
        public string LastPricePurchase { get; set; }
        public string SellPrice2 { get; set; }
        public string GroupPrice { get; set; }
        public string GroupName { get; set; }
        public int doNotDiscount { get; set; }
        public decimal DiscountPrecent { get; set; }
        public decimal TaxPrecent { get; set; }
        public decimal PackagingCostPrecent { get; set; }
        public long PackagingCostAmount { get; set; }
        public bool Salesman { get; set; }
        /// <summary>
        /// A float, while the neighbouring SalesmanAmount and the other percent fields are decimal.
        /// </summary>
        public float SalesmanPrecent { get; set; }
        public decimal SalesmanAmount { get; set; }
        public string StorageId { get; set; }
        public string StorageName { get; set; }
        public string NegativeSale { get; set; }
        public string ShowFormType { get; set; }
        public string Unit2OnePrice { get; set; }
        public string ShowScaleForm { get; set; }
        public int DefaultUnit { get; set; }
        public string ShelfNumber { get; set; }
        public string Country_Manufacture { get; set; }
        public string BrandName { get; set; }
        public bool DetailProduct { get; set; }
    }
}
