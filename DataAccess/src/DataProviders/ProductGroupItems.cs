/*
 * One product-group record with string ids and int type, sort and flag fields. IsProperty and
 * Picture are ints, not bools, so any value is possible.
 */
namespace DataAccess.DataProviders
{
    public class ProductGroupItems
    {
        public string Id { get; set; }
        public string GroupName { get; set; }
        public int GroupType { get; set; }
        public string Comment { get; set; }
        public string GroupFile { get; set; }
        public string GroupNote { get; set; }
        public int GroupSort { get; set; }
        public int IsProperty { get; set; }
        public string MainGroupId { get; set; }
        public int Picture { get; set; }
        public string Number { get; set; }
        /// <summary>
        /// Same name and string type as OnlineShop_Settings.OnlineShopId.
        /// </summary>
        public string OnlineShopId { get; set; }

    }
}
