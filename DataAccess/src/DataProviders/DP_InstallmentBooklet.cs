/*
 * Carries one record as settable properties with no calculation; the count, distance,
 * per-installment, total, interest and final amounts are all strings, so nothing here derives
 * FinalAmount from TotalAmount or checks that they agree.
 */
using System;


namespace DataAccess.DataProviders
{
    public class DP_InstallmentBooklet
    {
        public string Id { get; set; }
        public Boolean CheckCode { get; set; }
        public string Code { get; set; }
        public int Type { get; set; }
        public string CustomerId { get; set; }
        public int InstallmentType { get; set; }
        /// <summary>
        /// Non-nullable, so an unset value reads as DateTime.MinValue.
        /// </summary>
        public DateTime FirstInstallmentDate { get; set; }
        public string InstallmentCount { get; set; }
        public string InstallmentDistance { get; set; }
        public string AmountOfeachInstallment { get; set; }
        public string In_CostId { get; set; }
        public string TotalAmount { get; set; }
        public Int32 Pay_ReciveType { get; set; }
        public string Pay_ReciveId { get; set; }
        public Int32 InterestType { get; set; }
        public string InterestValue { get; set; }
        public string FinalAmount { get; set; }
        public string Destanation { get; set; }
    }
}
