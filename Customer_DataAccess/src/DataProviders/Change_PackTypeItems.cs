namespace Customer_DataAccess.DataProviders
{
    /// <summary>
    /// Old and new pack type, label and price, kept side by side so a change can be recorded with
    /// both values.
    /// </summary>
    public class Change_PackTypeItems
    {
        public string AgentPackId { get; set; }
        public string PackNumber { get; set; }
        public string OldPackType { get; set; }
        public string OldPackTypeText { get; set; }
        public string OldPackPrice { get; set; }
        public string NewPackType { get; set; }
        public string NewPackTypeText { get; set; }
        public string NewPackPrice { get; set; }
        public string BradetoFactorNumber { get; set; }
        public string Comment { get; set; }
        public string UserId { get; set; }
    }
}
