/*
 * Holds one user's order settings: flags for whether to open a payment document after a save, and
 * int counts of copies to print at each stage. The _Purch members repeat some of these separately,
 * and two flags choose whether a print preview is shown.
 */
namespace DataAccess.DataProviders
{
    public class DP_OrderSetting_Items
    {
        public string Id { get; set; }
        public string UserId { get; set; }
        public bool AfterSave_OpenPayDoc { get; set; }
        /// <summary>
        /// Print counts are plain ints, so 0 is both the default and a possible setting, and no
        /// upper or lower limit is enforced.
        /// </summary>
        public int AfterSave_PrintCount_Customer { get; set; }
        public int AfterSave_PrintCount_Workshop { get; set; }
        public bool AfterFinalSave_OpenPayDoc { get; set; }
        public int AfterFinalSave_PrintCount_Customer { get; set; }
        public int AfterFinalSave_PrintCount_Workshop { get; set; }
        public int AfterSavePayDoc_PrintCount_Customer { get; set; }
        public int AfterSavePayDoc_PrintCount_Workshop { get; set; }
        public int AfterSavePayDoc_PrintCount_PayDoc { get; set; }
        public int SaveFactorForReadyUser { get; set; }
        public bool UseLevelConfirmReady { get; set; }
        public bool AfterFinalSave_OpenPayDoc_Purch { get; set; }
        public bool AfterSave_OpenPayDoc_Purch { get; set; }
        public int AfterSave_PrintCount_Customer_Purch { get; set; }
        public int AfterFinalSave_PrintCount_Customer_Purch { get; set; }
        public bool ShowPrintPreviewOrder { get; set; }
        public bool ShowPrintPreviewPurchase { get; set; }

    }
}
