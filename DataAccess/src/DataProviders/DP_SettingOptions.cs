/*
 * Holds sell factor and screen options for the user in UserId. Most choices are int codes whose
 * meaning comes from the code that reads them. Some are bool toggles, and PayTypeAfterSaveFactor,
 * DefaultCustomerId, ClickColumns_SellFactorItems and BankCardId are strings. A fresh instance
 * reads every int as zero and every bool as false.
 */
using System;

namespace DataAccess.DataProviders
{
	public  class DP_SettingOptions
	{
		public string UserId { set; get; }
		public MenuItemsType SellFactorMenuType { set; get; }
		public int QuestionBeforSaveFactor { set; get; }
		public String PayTypeAfterSaveFactor { set; get; }
		/// <summary>
		/// PrintFactorPayAfterPayment is a bool while the similar PrintFactorAfterPayment below is
		/// an int, so the two cannot be assigned to each other without conversion.
		/// </summary>
		public bool PrintFactorPayAfterPayment { set; get; }
		public int PrintFactorAfterPayment { set; get; }
		public bool SaveAutoCashPayBackUpdateFactor { set; get; }
		public int DefaultFactorState { set; get; }
		public String DefaultCustomerId { set; get; }
		public bool SumSimilarItemsInFactor { set; get; }
		public bool ShowExtraFormAfterAddItem { set; get; }
		public int SellFactorPrintPaperSize { set; get; }
		public int ReturnSellFactorPrintPaperSize { set; get; }
		public int SellFactorPrintModule { set; get; }
		public int PrintBackSellFactor { set; get; }
		/// <summary>
		/// ReFactorSendToOtherPrinter is an int code, but the update and back factor variants that
		/// follow are bools.
		/// </summary>
		public int ReFactorSendToOtherPrinter { set; get; }
		public bool UpdateFactorSendToOtherPrinter { set; get; }
		public bool BackFactorSendToOtherPrinter { set; get; }
		public string ClickColumns_SellFactorItems { set; get; }
		public bool AfterSaveFactor_ClearItems { set; get; }
		public int SellFactorFocuseItem { set; get; }
		public bool QuestionForSendSMS { get; set; }
		public int SortProductList { get; set; }
		public int SortProductListType { get; set; }
		public int ShowAlarmPersonAccount { get; set; }
		public int FastAddProductToBasket { get; set; }
		public int ShowTotalPanel { get; set; }
		public int ForcePayDefaultPersons { get; set; }
		public int QuestionForRemoveItem { get; set; }
		public int OpenPayDocAfterEdit { get; set; }
		public int AddEditBackDescToComment { get; set; }
		public int ShowStarForEditedItem { get; set; }
		public int FactorItemsSort { get; set; }
		public int FactorItemsSortType { get; set; }
		public int ProductSearchType { get; set; }
		public int AfterReturningRecepit { get; set; }
		public int AfterEditingRecepit { get; set; }
		public int ControlSellPrice { get; set; }
		public int PosNokMessageType { get; set; }
		public int AddProductAfterSearch { get; set; }
		public int SaveSendAmountForCustomer { get; set; }
		public int AfterReturning { get; set; }
		public string BankCardId { get; set; }
		public int ProductSearchByStatus { get; set; }
		public bool ShowTaskBarWindows { get; set; }
		public bool ShowTempFatorTopForm { get; set; }
	}
}
