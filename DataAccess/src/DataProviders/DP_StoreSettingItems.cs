/*
 * Holds store and stock settings: bool alarms and price toggles, default prices kept as strings,
 * and int codes for the default storage, count checks and factor analysis editing.
 */
namespace DataAccess.DataProviders
{
	public  class DP_StoreSettingItems
	{
		public string Id { set; get; }
		public bool UseDefaultPriceForStoreHandlingPurchaseFactor { set; get; }
		public bool UseDefaultPriceForStoreHandlingSellFactor { set; get; }
		public string DefaultPriceForStoreHandlingPurchaseFactor { set; get; }
		public string DefaultPriceForStoreHandlingSellFactor { set; get; }
		public bool AlarmRemainCount { set; get; }
		public bool AlarmFinishCount { set; get; }
		public bool EndShiftResetOnlySalesProductRemain { set; get; }
		public int UseStorageForDefault { set; get; }
		public int CheckProductCountStorage { set; get; }
		public int EditFactorAnalysis { get; set; }
	}
}
