/*
 * Four settable string properties with no behaviour, each null until assigned.
 */
namespace DataAccess.DataProviders
{
    public class DP_InCost_CostTypes_Groups_FormMove
    {
        public string Id { get; set; }
        public string GroupName { get; set; }
        public string Comment { get; set; }
        public string ItemCode { get; set; }
        
    }
}
