/*
 * A plain record with id, code, title and unit type as strings, and an IsDefault flag that is
 * false until set.
 */
namespace DataAccess.DataProviders
{
    public class DP_ProductUnitItems
    {
        public string Id { get; set; }
        public string Code { get; set; }
        public string Title { get; set; }
        public string UnitType { get; set; }
        public bool IsDefault { get; set; }
    }
}
