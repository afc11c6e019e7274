/*
 * Gathers customer filter criteria: an optional date window, group and level ids, eight Active_
 * switches, and the nullable From/To bounds or ids that sit beside them. Because the bounds are
 * nullable, an unset limit can be told apart from a limit of zero.
 */
using System;

namespace DataAccess.DataProviders
{
    public class DP_TargetCustomer
    {
        public DateTime? FromDate { get; set; }
        public DateTime? ToDate { get; set; }
        public int GroupCustomer { get; set; }

        public int CustomerLevel { get; set; }

        /// <summary>
        /// Each Active_ flag matches the nullable values that share its name prefix; every flag
        /// starts as false.
        /// </summary>
        public bool Active_PurchaseBuying { get; set; }
        public bool Active_PurchaseCount { get; set; }
        public bool Active_PurchaseNotBuying { get; set; }
        public bool Active_AverageBetweenPurchase { get; set; }
        public bool Active_DistanceLastPurchase { get; set; }
        public bool Active_AverageTotalAmount { get; set; }
        public bool Active_TotalAmount { get; set; }
        public bool Active_CustomerClubPoint { get; set; }

        public int? PurchaseBuying_Id { get; set; }
        public int? PurchaseNotBuying_Id { get; set; }
        public int? DistanceLastPurchase_From { get; set; }
        public int? DistanceLastPurchase_To { get; set; }
        public int? AverageBetweenPurchase_From { get; set; }
        public int? AverageBetweenPurchase_To { get; set; }
        public int? PurchaseCount_From { get; set; }

        public int? CustomerClubPoint_From { get; set; }
        public int? CustomerClubPoint_To { get; set; }

        /// <summary>
        /// PurchaseCount_To pairs with PurchaseCount_From above, even though the club point range
        /// is declared between them.
        /// </summary>
        public int? PurchaseCount_To { get; set; }
        /// <summary>
        /// Money totals use long, so bounds above int's 2,147,483,647 limit still fit.
        /// </summary>
        public long? TotalAmount_From { get; set; }
        public long? TotalAmount_To { get; set; }
        public long? AverageTotalAmount_From { get; set; }
        public long? AverageTotalAmount_To { get; set; }
    }
}
