/*
 * Holds group settings: the group id, the person group id and name in the server, the group used
 * for saving persons, the call center status, and customer-id strings for sending factors to
 * branches. FactorType and SystemId_Branch are ints that default to 0. IsPrint and
 * SendProductFromCenterToBranch are booleans that default to false.
 */
namespace DataAccess.DataProviders
{
    public class GroupSettingItems
    {
        public string GroupId { get; set; }

        public string GroupPersonIdInServer { get; set; }

        public string GroupPersonNameInServer { get; set; }

        public string SavePersonInGroupId { get; set; }
        public string SavePersonInGroupName { get; set; }

        public string CallCenterStatus { get; set; }

        public int FactorType { get; set; }

        public int SystemId_Branch { get; set; }

        public bool IsPrint { get; set; }

        public bool SendProductFromCenterToBranch { get; set; }
        public string SendFactorToBranchForCustomerId { get; set; }
        public string SendFactorToBranchExceptForCustomerId { get; set; }

    }
}
