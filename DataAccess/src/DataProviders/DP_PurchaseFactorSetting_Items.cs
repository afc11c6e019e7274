/*
 * Groups four purchase factor toggles; each is a bool and defaults to false.
 */
namespace DataAccess.DataProviders
{
	public  class DP_PurchaseFactorSetting_Items
	{
		public bool ShowLastPrice { get; set; }
		public bool ShowScaleWeight { get; set; }
		public bool OpenPayDocAfterSave { get; set; }
		public bool SaveSendAmount { get; set; }
	}
}
