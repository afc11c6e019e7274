/*
 * Holds one record with exactly two item slots, with fields suffixed 1 and 2, as settable
 * properties with no logic; everything except FactorDate is a string.
 */
using System;

namespace DataAccess.DataProviders
{
	public class DibalNewFactorItems
	{
		public string ScaleNumber { get; set; }
		public string FactorNumber { get; set; }
		public DateTime FactorDate { get; set; }
		public string UserName { get; set; }
		public string FactorDiscount { get; set; }
		public string TotalAmount { get; set; }
		/// <summary>
		/// There is no slot for a third item, and nothing checks TotalAmount against the item
		/// prices.
		/// </summary>
		public string ItemNumber1 { get; set; }
		public string ProductId1 { get; set; }
		public string OnePrice1 { get; set; }
		public string Discount1 { get; set; }
		public string Count1 { get; set; }
		public string ProductPrice1 { get; set; }
		public string ItemNumber2 { get; set; }
		public string ProductId2 { get; set; }
		public string OnePrice2 { get; set; }
		public string Discount2 { get; set; }
		public string Count2 { get; set; }
		public string ProductPrice2 { get; set; }
	}
}
