/*
 * Five settable string properties with no logic; RefType is text here, not an int.
 */
namespace DataAccess.DataProviders
{
    public class DP_CallCenterCustomer
    {
        public string CustomerId { get; set; }
        public string CustomerNumber { get; set; }
        public string FullName { get; set; }
        public string t_mobile { get; set; }
        public string RefType { get; set; }
    }
}
