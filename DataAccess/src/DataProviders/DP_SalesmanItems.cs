/*
 * Gathers a person's amounts and percentages together with a DataTable of products, all as plain
 * settable properties. The amounts and percentages are strings, so no total is computed here, and
 * dtProductList is null until assigned.
 */
using System.Data;

namespace DataAccess.DataProviders
{
    public class DP_SalesmanItems
    {

        public string FactorFinalAmount { get; set; }

        public string PersonId { get; set; }
        public string PersonName { get; set; }
        public string ExtraAmount { get; set; }
        public string ExtraPrecent { get; set; }
        public string TotalExtraAmount { get; set; }
        public string CustomerPrecent { get; set; }
        public string CustomerAmount { get; set; }
        public DataTable dtProductList { get; set; }
        public string SettingPrecent { get; set; }
        public string SettingAmount { get; set; }
        public string FinalAmount { get; set; }


    }
}
