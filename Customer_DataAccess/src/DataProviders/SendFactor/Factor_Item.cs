namespace Customer_DataAccess.DataProviders.SendFactor
{
    /// <summary>
    /// Invoice line. Count, amount, discount and tax are decimal, and idFactors links the line to
    /// its header's factorId.
    /// </summary>
    public class Factor_Item
    {
        public int id { get; set; }
        public string idFactors { get; set; }
        
        public string itemsid { get; set; }
        public string itemsName { get; set; }
        public decimal itemsCount { get; set; }
        public string itemsUnit { get; set; }
        public decimal itemsAmount { get; set; }
        public decimal itemsDiscount { get; set; }
        public decimal itemsTax { get; set; }
    }
}
