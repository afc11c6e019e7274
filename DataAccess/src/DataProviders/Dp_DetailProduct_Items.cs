namespace DataAccess.DataProviders
{
    /// <summary>
    /// Up to five property/value pairs that filter a product's detail items.
    /// </summary>
    public class Dp_DetailProduct_Items
    {
        public string Property1 { get; set; }
        public string Property2 { get; set; }
        public string Property3 { get; set; }
        public string Property4 { get; set; }
        public string Property5 { get; set; }
        public string Value1 { get; set; }
        public string Value2 { get; set; }
        public string Value3 { get; set; }
        public string Value4 { get; set; }
        public string Value5 { get; set; }
    }
}
