/*
 * A plain storage record of id, code, title and comment strings, with IsDefault false until set.
 */
namespace DataAccess.DataProviders
{
    public class DP_StorageItem_ForMove
    {
        public string Id { get; set; }
        public string Code { get; set; }
        public string Title { get; set; }
        public string Comment { get; set; }
        public bool IsDefault { get; set; }
    }
}
