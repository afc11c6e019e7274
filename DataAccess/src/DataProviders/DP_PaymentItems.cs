/*
 * Describes one payment against an order; Amount is text, and PosPayComment is a separate field
 * beside the general Comment.
 */
using System;

namespace DataAccess.DataProviders
{
	public  class DP_PaymentItems
	{
		public string Id { set; get; }
		public string OrderId { set; get; }
		public string Amount { set; get; }
		public DateTime Date { set; get; }
		public string Method { set; get; }
		public string CashDrawer { set; get; }
		public string UserId { set; get; }
		public string Comment { set; get; }
		public string PosPayComment { set; get; }
	}
}
