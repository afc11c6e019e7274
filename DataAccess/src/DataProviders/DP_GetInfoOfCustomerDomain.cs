/*
 * Carries a reply about a customer domain: pack details, an ErrorMessage and a list of SubPack
 * entries that is null until assigned. ProductLevel is a string on the reply but an int with a
 * separate name on each SubPack.
 */
using System.Collections.Generic;

namespace DataAccess.DataProviders
{
    public class DP_Model_GetInfoOfCustomerDomain
    {
        public string PackNumber { get; set; }
        public string RemainOfSupport { get; set; }
        public string ProductLevel { get; set; }
        public string ErrorMessage { get; set; }
        public List<SubPack> SubPacks { get; set; }
    }
    public class SubPack
    {
        public string Code { get; set; }
        public string Title { get; set; }
        public int ProductLevel { get; set; }
        public string ProductLevelName { get; set; }
        public string ApiUrl { get; set; }

    }
}
