/*
 * Carries one record as settable properties with no checks; Code, Id, GroupId and DefaultStoreID
 * are Int64, Unit is an int, and FirstCount, FirstPrice and the text fields are strings.
 */
using System;

namespace DataAccess.DataProviders
{
    public class DP_FixidAsst_Items
    {
        public Int64 Code { get; set; }
        public Int64 Id { get; set; }
        public string Name1 { get; set; }
        public string Name2 { get; set; }
        public string Serial { get; set; }
        public string Description { get; set; }
        public Int64 GroupId { get; set; }
        public Int64 DefaultStoreID { get; set; }
        public int Unit { get; set; }
        public string FirstCount { get; set; }
        public string FirstPrice { get; set; }
    }
}
