/*
 * Data holder naming a table and the hall it belongs to, each by id and name.
 */
using System.Web;

namespace AllaVex.Classes.OnlineMenu
{
    public class TableInfo_ForMenu
    {
        public string HallId { get; set; }
        public string HallName { get; set; }
        public string TableId { get; set; }
        public string TableName { get; set; }
    }
}
