/*
 * Holds one record as settable properties with no logic; Type and status are Int32, Amount is a
 * string, and only ReturnDate and CheckDate accept null.
 */
using System;


namespace DataAccess.DataProviders
{
    public class DP_Guarantee_Check
    {
        public string Id { get; set; }
        public Int32 Type { get; set; }

        public string PersonId { get; set; }
        public Int32 status { get; set; }
        public string BankId { get; set; }
        public string BankName { get; set; }
        public string Branch { get; set; }
        public string AccountNumber { get; set; }
        public string CheckRow { get; set; }
        public string CheckNumber { get; set; }
        /// <summary>
        /// Non-nullable, so it reads DateTime.MinValue when unset, while the two nullable dates
        /// below read null.
        /// </summary>
        public DateTime Date { get; set; }
        public DateTime? ReturnDate { get; set; }
        public DateTime? CheckDate { get; set; }
        public string Amount { get; set; }
        public string UserId { get; set; }
        public string Comment { get; set; }

    }
}
