/*
 * Bundles a shipment's cost, calculation, payment and vehicle values as strings. Several codes
 * (CalculateType, CostId, PayType and PayResId) each have a matching ...Text field.
 */
namespace DataAccess.DataProviders
{
	public  class DP_Shipping_Items
	{
		public string Shipping_Cost { set; get; }
		public string Shipping_CalculateType { set; get; }
		public string Shipping_CalculateTypeText { set; get; }
		public string Shipping_CostId { set; get; }
		public string Shipping_CostText { set; get; }
		public string Shipping_PayType { set; get; }
		public string Shipping_PayTypeText { set; get; }
		public string Shipping_PayResId { set; get; }
		public string Shipping_PayResText { set; get; }
		public string Shipping_CarNumber { set; get; }
		public string Shipping_CargoNumber { set; get; }
	}
}
