namespace DataAccess.DataProviders
{
    /// <summary>
    /// The customer details that the online shop completes.
    /// </summary>
    public class DP_CustomerIsCompeletedItems
    {
        public string Birthdate { get; set; }
        public string FullName { get; set; }
        public string Mobile { get; set; }
        public string Sex { get; set; }
    }
}
