/*
 * One sales target over a FromDate to ToDate range, tied to a reference given by RefType and
 * RefId, with RefIdText as its text.
 */
using System;

namespace DataAccess.DataProviders
{
    public class SalesTargetingItems
    {
        public string Id { get; set; }
        public int RefType { get; set; }
        public string RefId { get; set; }
        public string RefIdText { get; set; }
        public DateTime FromDate { get; set; }
        public DateTime ToDate { get; set; }
        /// <summary>
        /// SalesAmount is a string, so it must be parsed before any numeric use.
        /// </summary>
        public string SalesAmount { get; set; }
        public string Comment { get; set; }
        public string UserId { get; set; }
        public string LogComment { get; set; }
    }
}
