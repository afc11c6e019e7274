/*
 * Settings for a quick-payment screen as plain auto-properties. The kiosk factor user and bank
 * appear both as ids and as display names, and the colours are ints.
 */
namespace DataAccess.DataProviders
{
    public class QuickPaymentSettings
    {
        public string Id { get; set; }
        public int ScreenType { get; set; }
        public int VerifyPersonAfterSaveType { get; set; }
        public string AndroidKiosk_FactorsUserId { get; set; }
        public string AndroidKiosk_FactorsBankId { get; set; }
        public string AndroidKiosk_FactorsUserName { get; set; }
        public int BackColorScanBacode { get; set; }
        public string AndroidKiosk_FactorsBankName { get; set; }
        /// <summary>
        /// System_Id is a string here but an int in PresenceSetting, so mapping between them needs
        /// conversion.
        /// </summary>
        public string System_Id { get; set; }
        public string UserName { get; set; }
        public string ComputerName { get; set; }
        public string UserNameText { get; set; }
        public int WatingTime { get; set; }
        public int BarcodeDeviceType { get; set; }
        public int AutoSendToPos { get; set; }
        public int CheckAutoShow { get; set; }
        public int BackColorArgb { get; set; }
        /// <summary>
        /// The only bool among this class's flag-like fields; the others are ints.
        /// </summary>
        public bool ForceVerify { get; set; }
    }
}
