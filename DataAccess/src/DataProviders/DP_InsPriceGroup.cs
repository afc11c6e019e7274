namespace DataAccess.DataProviders
{
    /// <summary>
    /// A price change for a product or a product group, by amount or percent. All fields but dates and flags are strings, including ids and amounts.
    /// </summary>
    public class DP_InsPriceGroup
    {
        public string ChangeAmount { get; set; }
        public string ChangePrecent { get; set; }
        public string ChangeType { get; set; }
        public string Id { get; set; }
        public string PriceType { get; set; }
        public string ProductGroupId { get; set; }
        public string ProductGroupPriceId { get; set; }
        public string ProductId { get; set; }
        public string UserId { get; set; }
    }
}
