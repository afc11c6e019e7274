/*
 * Holds one production analysis entry for a product and storage; ProductCount stays text,
 * AveragePrice is decimal and IsFormul is an integer.
 */
using System;

namespace DataAccess.DataProviders
{
	public  class DP_ProductionAnalysis
	{
		public string Id { set; get; }
		public DateTime Date { set; get; }
		public string UserId { set; get; }
		public string ProductId { set; get; }
		public string ProductCount { set; get; }
		public string StorageId { set; get; }
		public decimal AveragePrice { set; get; }
		public string Comment { set; get; }
		public int IsFormul { set; get; }
	}
}
