/*
 * Has the fields of BranchPersonGrantItems with matching names and types, adds Id, UserId and
 * SaveDate, and has Date where that type has GrantDate; neither type refers to the other.
 */
using System;

namespace DataAccess.DataProviders
{
    public class CC_PersonGrants
    {
        public string Id { get; set; }
        public string UserId { get; set; }
        public DateTime SaveDate { get; set; }
        public DateTime Date { get; set; }
        public string PersonId { get; set; }
        public string Grant { get; set; }
        public int RefType { get; set; }
        public string RefId { get; set; }
        public string FactorId { get; set; }
        public string Comment { get; set; }
        public int Del { get; set; }
        public int CCType { get; set; }
    }
}
