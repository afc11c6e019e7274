/*
 * Holds one record as settable properties with no behaviour; RequestDate, StartDate and EndDate
 * are the only DateTime values and CouponType is the only int, while amounts, percentages and
 * counts are strings.
 */
using System;

namespace DataAccess.DataProviders
{
    public class Coupon_Items
    {
        public string Id { get; set; }
        public DateTime RequestDate { get; set; }
        public int CouponType { get; set; }
        public string PersonId { get; set; }
        public string PersonName { get; set; }
        public string CouponAmount { get; set; }
        public string CouponPrecent { get; set; }
        /// <summary>
        /// Nothing here requires StartDate to come before EndDate.
        /// </summary>
        public DateTime StartDate { get; set; }
        public DateTime EndDate { get; set; }
        public string Comment { get; set; }
        public string DiscountCode { get; set; }
        public string FactorBaseAmount { get; set; }
        public string MaxUsedCount { get; set; }
        public string UserId { get; set; }
    }
}
