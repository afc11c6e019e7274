namespace Customer_DataAccess.DataProviders
{
    /// <summary>
    /// Input for adding a support period to a customer's pack. Ids are kept as strings.
    /// </summary>
    public class AddSupportDateItems
    {
        public string PersonPackId { get; set; }
        public string PersonPackSupportTypeId { get; set; }
        public int PlanType { get; set; }
        public string PaymentId { get; set; }
        public string UserId { get; set; }
        public string LinkUserId { get; set; }
        public string BradetoFactorNumber { get; set; }
        public string Comment { get; set; }
    }
}
