/*
 * One product line of a StoreHandling, matched by StoreHandlingId. StoreCount, SystemCount and
 * OnePrice are strings, so any difference or value calculation parses them first.
 */
namespace DataAccess.DataProviders
{
    public class StoreHandlingItems
    {
        public string StoreHandlingId { get; set; }
        public string ProductId { get; set; }
        public string StoreCount { get; set; }
        public string SystemCount { get; set; }
        public string Comment { get; set; }
        public string ItemComment { get; set; }
        public string OnePrice { get; set; }
        public int PriceType { get; set; }
    }
}
