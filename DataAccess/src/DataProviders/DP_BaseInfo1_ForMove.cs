namespace DataAccess.DataProviders
{
    /// <summary>
    /// A group record (user, address or person group) used when data is moved between databases. All fields but dates and flags are strings, including ids and amounts.
    /// </summary>
    public class DP_BaseInfo1_ForMove
    {
        public string Comment { get; set; }
        public string GroupType { get; set; }
        public string Id { get; set; }
        public string Title { get; set; }
    }
}
