/*
 * Plain data carrier with settable properties and no behaviour; Grant, RefId and FactorId are
 * strings, while RefType, Del and CCType are ints.
 */
using System;

namespace DataAccess.DataProviders
{
    public class BranchPersonGrantItems
    {
        public DateTime GrantDate { get; set; }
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
