namespace DataAccess.DataProviders
{
    /// <summary>
    /// A bank account for the bank list and its save. PosDevice and IsActive are ints: -1 means
    /// "any" in a search, 0 false and any other value true. The other fields are strings.
    /// </summary>
    public class DP_BankItems
    {
        public string Id { get; set; }
        public string BankName { get; set; }
        public string BankCode { get; set; }
        public string BranchName { get; set; }
        public string AccountNumber { get; set; }
        public string CardNumber { get; set; }
        public string FirstAmount { get; set; }
        public int PosDevice { get; set; }
        public int IsActive { get; set; }
        public string Address { get; set; }
        public string Comment { get; set; }
    }
}
