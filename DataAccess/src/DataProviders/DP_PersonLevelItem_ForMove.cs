/*
 * A plain record of id, title and comment strings, each null until assigned.
 */
namespace DataAccess.DataProviders
{
    public class DP_PersonLevelItem_ForMove
    {
        public string Id { get; set; }
        public string Title { get; set; }
        public string Comment { get; set; }
    }
}
