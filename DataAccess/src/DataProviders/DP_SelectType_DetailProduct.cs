/*
 * Pairs an id and a title with a DetailProduct_Id, with no logic.
 */
namespace DataAccess.DataProviders
{
    public class Dp_SelectType_DetailProduct
    {
        public string Id { get; set; }
        public string DetailProduct_Id { get; set; }
        public string Title { get; set; }
    }
}
