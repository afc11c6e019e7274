/*
 * Holds numbering, printing and validity options as booleans and ints, with StartNumber, UserId
 * and ShowMessageCallCenter kept as strings.
 */
namespace DataAccess.DataProviders
{
    public class DP_TempFactorSettingItems
    {
        public bool ResetNumberEveryDay { get; set; }

        public string StartNumber { get; set; }

        public bool AddMultiTempToFactor { get; set; }

        public bool CheckProductRemainCount { get; set; }
        public bool PrintTempFactorPay { get; set; }

        public bool ShowFactorPayForUser { get; set; }

        public int PrintType { get; set; }

        /// <summary>
        /// ValidityDuration is an int with no unit stated here, and it defaults to 0.
        /// </summary>
        public int ValidityDuration { get; set; }
        public string UserId { get; set; }
        public string ShowMessageCallCenter { get; set; }
        public bool ConvertTempFactorToPreInvoice { get; set; }
    }
}
