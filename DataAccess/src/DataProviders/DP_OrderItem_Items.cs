/*
 * Holds one line of an order, tied to the order by OrderId and to a product by ProductId. Price,
 * count, discount and salesman values are strings, so callers must parse them. ItemImage is a byte
 * array that stays null until set.
 */
namespace DataAccess.DataProviders
{
    public class DP_OrderItem_Items
    {
        public string Id { get; set; }
        public string OrderId { get; set; }
        public string ProductId { get; set; }
        public string ProductPrice { get; set; }
        public string ProductCount { get; set; }
        public string ProductDicountPrecent { get; set; }
        public string Text1 { get; set; }
        public string Text2 { get; set; }
        public string Text3 { get; set; }
        public byte[] ItemImage { get; set; }
        public string OrderSalesmanAmount { get; set; }
        public string OrderSalesmanPrecent { get; set; }
        public string Comment { get; set; }
    }
}
