/*
 * Data holder for one online-menu invoice line, linked to its invoice through MenuFactorId and to
 * a product through ProductId.
 */
using System.Web;

namespace AllaVex.Classes.OnlineMenu.FactorInfo
{
    public class MenuOnline_FactorItemInfo
    {
        public string Id { get; set; }
        public string ProductId { get; set; }
        public string MenuFactorId { get; set; }
        public string ProductName { get; set; }
        /// <summary>
        /// Count is a string while the prices are decimal, so callers must parse it before any
        /// arithmetic.
        /// </summary>
        public string Count { get; set; }
        public decimal OnePrice { get; set; }
        public decimal DiscountPrecent { get; set; }
        public decimal TaxPrecent { get; set; }
        public decimal PackagingCostPrecent { get; set; }
        public decimal PackagingCostAmount { get; set; }
        public decimal PackagingTotalAmount { get; set; }
        public decimal TaxTotalAmount { get; set; }
    }
}
