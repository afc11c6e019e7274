/*
 * Data holder describing a product as shown on an online menu, with its group, price, discount,
 * tax and packaging values. The image can be given as bytes, a file name or a link.
 */
using System.Web;

namespace AllaVex.Classes.OnlineMenu
{
    public class ProductInfo_ForMenu
    {
        public int ProductId { get; set; }
        public string ProductName { get; set; }
        public string ProductComment { get; set; }
        public string ProductPrice { get; set; }
        public decimal ProductDiscountPrecent { get; set; }
        public decimal ProductRemainCount { get; set; }
        public byte[] ProductImage { get; set; }
        public string ProductImageName { get; set; } 
        /// <summary>
        /// Defaults to an empty string rather than null, and OrderIndex below defaults to 1.
        /// </summary>
        public string ProductImageLink { get; set; } = "";
        public string GroupId { get; set; }
        public string GroupName { get; set; }
        public string GroupSort { get; set; }
        public int ChangeType { get; set; }
        public int OrderIndex { get; set; } = 1;
        public string Description { get; set; }
        public decimal TaxPrecent { get; set; }
        public decimal PackagingCostPrecent { get; set; }
        public decimal PackagingCostAmount { get; set; }
    }
}
