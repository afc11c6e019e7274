/*
 * Pairs int codes (ProductType, Unit, Unit2, DefaultUnit, AllowNegative, WithSalesman) with string
 * fields of the same name plus "Text". Each code therefore has a matching text field, and nothing
 * here keeps a pair consistent.
 */
namespace DataAccess.DataProviders
{
    public class ProductCreatorReportSearch
    {
        public int ShowType { get; set; }
        /// <summary>
        /// ExpireDate is an int, not a DateTime; its encoding is not set here.
        /// </summary>
        public int ExpireDate { get; set; }
        public int DefaultUnit { get; set; }
        public int Unit { get; set; }
        public int Unit2 { get; set; }
        public int ProductType { get; set; }
        public int IgnoreStock { get; set; }
        public int AllowNegative { get; set; }
        public int Discount { get; set; }
        public int Tax { get; set; }
        public int PackagingCost { get; set; }
        public int SellPrice2 { get; set; }
        public int WithSalesman { get; set; }


        /// <summary>
        /// Identifiers and text columns follow; ProductId is a string, not a numeric key.
        /// </summary>
        public string ProductId { get; set; }
        public string GroupName { get; set; }
        public string ProductName { get; set; }
        public string ProductName2 { get; set; }
        public string ProductTypeText { get; set; }
        public string UnitText { get; set; }
        public string Unit2Text { get; set; }
        public string DefaultUnitText { get; set; }
        public string Barcode { get; set; }
        public string Unit2Barcode { get; set; }
        public string AllowNegativeText { get; set; }
        public string StockStatus { get; set; }
        public string WithSalesmanText { get; set; }
        public string Comment { get; set; }
        public string ProductTags { get; set; }
        /// <summary>
        /// Two more int codes, placed after the text block, with no text pair.
        /// </summary>
        public int PriceGroup { get; set; }
        public int TagType { get; set; }
    }
}
