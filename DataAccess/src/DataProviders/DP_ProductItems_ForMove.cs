/*
 * Flattens a product into mostly string fields, so values that DP_ProductItems keeps typed, such
 * as ProductType, AllowNegative, DefaultUnit, TaxPrecent and PriceOnProduct, are text here. It
 * adds stock figures (RemainCount, AveragePrice and LastPurchasePrice) and the t_date and
 * lastUpdate timestamps. It has no unit names, tags or XML detail lists.
 */
using System;

namespace DataAccess.DataProviders
{
	public  class DP_ProductItems_ForMove
	{
		public string t_productID { set; get; }
		public string t_product { set; get; }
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
		/// <summary>
		/// t_date and lastUpdate are not nullable, so an unset value reads as DateTime.MinValue
		/// rather than null.
		/// </summary>
		public DateTime t_date { set; get; }
		public string t_show { set; get; }
		public string t_sentToPrinter { set; get; }
		public string t_sentToPrinterBar { set; get; }
		public string t_sentToPrinterPizza { set; get; }
		public string t_popupID { set; get; }
		public string doNotDiscount { set; get; }
		public DateTime lastUpdate { set; get; }
		public string isPizza { set; get; }
		public string t_half { set; get; }
		public string DiscountPrecent { set; get; }
		public string Unit { set; get; }
		public string Unit2 { set; get; }
		/// <summary>
		/// UnitsFormulaActive and Salesman stay bool here, while the other flags in this class are
		/// strings.
		/// </summary>
		public bool UnitsFormulaActive { set; get; }
		public string UnitsFormula { set; get; }
		public string ProductType { set; get; }
		public string FirstCount { set; get; }
		public string FirstPrice { set; get; }
		public string AllowNegative { set; get; }
		public byte[] Picture { get; set; }
		public bool Salesman { get; set; }
		public string SalesmanPrecent { get; set; }
		public string SalesmanAmount { get; set; }
		public String ProductName2 { get; set; }
		public string RemainCount { get; set; }
		public string AveragePrice { get; set; }
		public DateTime? ExpireDate { set; get; }
		public string SellPrice2 { set; get; }
		public string Unit2Barcode { set; get; }
		public string DefaultUnit { set; get; }
		public string PriceOnProduct { get; set; }
		/// <summary>
		/// OldAccumulatedDepreciation has no counterpart in DP_ProductItems.
		/// </summary>
		public string OldAccumulatedDepreciation { get; set; }
		public string TaxPrecent { get; set; }
		public string PackagingCostAmount { get; set; }
		public string PackagingCostPrecent { get; set; }
		public String Country_Manufacture { get; set; }
		public String BrandName { get; set; }
		public String ShelfNumber { get; set; }
		public string ExpireDateType { get; set; }
		/// <summary>
		/// This field is named Unit2OnePrice here but Unit2_OnePrice in DP_ProductItems, so any
		/// copy by property name must map it by hand.
		/// </summary>
		public String Unit2OnePrice { get; set; }
		public string CreateDateType { get; set; }
		public DateTime? CreateDate { set; get; }
		public string Products_Color { get; set; }
		public string LastPurchasePrice { get; set; }
	}
}
