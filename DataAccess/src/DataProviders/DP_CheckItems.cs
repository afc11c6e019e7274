/*
 * Holds one record as settable properties with no validation; Date and MaturityDate are
 * non-nullable, Type and RefType are ints, and Amount, CheckNumber and CheckStatus are strings.
 */
using System;

namespace DataAccess.DataProviders
{
    public class DP_CheckItems
    {
        public string Id { get; set; }
        public int Type { get; set; }
        public int RefType { get; set; }
        public string PersonId { get; set; }
        public string PersonName { get; set; }
        public string BankId { get; set; }
        public string BankName { get; set; }
        public string Branch { get; set; }
        public string AccountNumber { get; set; }
        public string CheckRow { get; set; }
        public string CheckNumber { get; set; }
        public DateTime Date { get; set; }
        /// <summary>
        /// Reads DateTime.MinValue if never set, and nothing orders it against Date.
        /// </summary>
        public DateTime MaturityDate { get; set; }
        public string Amount { get; set; }
        public string Comment { get; set; }
        public bool IsFirstPeriod { get; set; }
        public string CheckStatus { get; set; }
    }
}
