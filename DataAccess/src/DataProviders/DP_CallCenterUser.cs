/*
 * Four settable string properties, grouped as two code-and-name pairs, with no behaviour.
 */
namespace DataAccess.DataProviders
{
    public class DP_CallCenterUser
    {
        public string CallCenterUserCode { get; set; }
        public string CallCenterUserName { get; set; }
        public string BranchUserCode { get; set; }
        public string BranchUserName { get; set; }
    }
}
