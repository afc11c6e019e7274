/*
 * Holds one product's full set of values, mixing t_-prefixed fields with plainly named ones. Most
 * prices and counts are strings. A few values are typed: int unit and product types, bool flags,
 * decimal packaging costs and PriceOnProduct, a float TaxPrecent, and nullable dates. Detail
 * product lists travel as XML text rather than as object lists.
 */
using System;

namespace DataAccess.DataProviders
{
	public  class DP_ProductItems
	{
		public string t_productID { set; get; }
		/// <summary>
		/// NewID sits beside t_productID as a second id string; nothing in this class links the
		/// two.
		/// </summary>
		public string NewID { set; get; }
		public string t_product { set; get; }
		public string ProductName2 { set; get; }
		public string t_barcode { set; get; }
		public string t_line1 { set; get; }
		public string t_line2 { set; get; }
		public string t_category { set; get; }
		public string t_location { set; get; }
		public string t_stock { set; get; }
		public string t_notify { set; get; }
		public string t_Tax_c { set; get; }
		public string t_ExTax_c { set; get; }
		public string t_IncTax_c { set; get; }
		public string t_Tax_s { set; get; }
		public string t_ExTax_s { set; get; }
		public string t_IncTax_s { set; get; }
		public string t_picture { set; get; }
		public string t_ignoreStock { set; get; }
		public string t_show { set; get; }
		public string t_sentToPrinter { set; get; }
		public string t_sentToPrinterBar { set; get; }
		public string t_sentToPrinterPizza { set; get; }
		public string t_popupID { set; get; }
		public string doNotDiscount { set; get; }
		public string isPizza { set; get; }
		public string t_half { set; get; }
		public string DiscountPrecent { set; get; }
		public string Unit { set; get; }
		public string UnitName { set; get; }
		public int UnitType { set; get; }
		public string Unit2 { set; get; }
		public string Unit2Name { set; get; }
		public int Unit2Type { set; get; }
		public bool UnitsFormulaActive { set; get; }
		public string UnitsFormula { set; get; }
		public int ProductType { set; get; }
		public string FirstCount { set; get; }
		public string FirstPrice { set; get; }
		public bool AllowNegative { set; get; }
		/// <summary>
		/// Picture holds raw image bytes and defaults to null; it is separate from the t_picture
		/// string.
		/// </summary>
		public byte[] Picture { get; set; }
		public bool Salesman { get; set; }
		public string SalesmanPrecent { get; set; }
		public string SalesmanAmount { get; set; }
		public DateTime? ExpireDate { set; get; }
		public string SellPrice2 { set; get; }
		public string Unit2Barcode { set; get; }
		public int DefaultUnit { set; get; }
		public decimal PriceOnProduct { get; set; }
		public string UnitText { set; get; }
		/// <summary>
		/// TaxPrecent is a float while the packaging cost fields below are decimal, so arithmetic
		/// that mixes them needs an explicit cast.
		/// </summary>
		public float TaxPrecent { set; get; }
		public decimal PackagingCostPrecent { get; set; }
		public decimal PackagingCostAmount { get; set; }
		public String Country_Manufacture { get; set; }
		public String BrandName { get; set; }
		public String ShelfNumber { get; set; }
		public int ExpireDateType { get; set; }
		public int CreateDateType { get; set; }
		public DateTime? CreateDate { set; get; }
		public String Unit2_OnePrice { get; set; }
		public String ProductRefrenceNumber { set; get; }
		public string ProductTags { set; get; }
		/// <summary>
		/// Both detail lists are kept as XML strings; DetailProductAvailabel is a separate flag
		/// that these strings do not set.
		/// </summary>
		public string List_detailProduct_Items_Xml { set; get; }
		public string List_DetailProducts_Xml { set; get; }
		public bool DetailProductAvailabel { set; get; }
	}
}
