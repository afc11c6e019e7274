/*
 * Three settable string properties with no logic; DetailProductList_Id has the same string type as
 * the Id of DP_DetailProductList.
 */
namespace DataAccess.DataProviders
{
    public class Dp_DetailProductHeader
    {
        public string Id { get; set; }
        public string DetailProductList_Id { get; set; }
        public string ProductId { get; set; }
    }
}
