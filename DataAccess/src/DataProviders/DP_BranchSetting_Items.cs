/*
 * Holds one set of settings as settable properties with no logic; WebServiceUrl and the
 * MainDataBase values are strings, three values are ints, and SendProductFromCenterToBranch is the
 * only bool.
 */
namespace DataAccess.DataProviders
{
    public class DP_BranchSetting_Items
    {
        public string Id { get; set; }
        public string SaveUserId { get; set; }
        public string MainPersonId { get; set; }
        public string MainPersonName { get; set; }
        public string WebServiceUrl { get; set; }
        public string MainDataBaseAddress { get; set; }
        public string MainDataBaseSqlInstance { get; set; }
        public string MainDataBaseName { get; set; }

        public string SystemName_Branch { get; set; }

        /// <summary>
        /// An int, not a bool, so it can hold more than two states.
        /// </summary>
        public int UseCustomerClubCentral { get; set; }
        public int SystemId_Branch { get; set; }
        public int SendTypePrice { get; set; }
        public bool SendProductFromCenterToBranch { get; set; }
        public string SendFactorToBranchForCustomerId { get; set; }
        public string SendFactorToBranchExceptForCustomerId { get; set; }
    }
}
