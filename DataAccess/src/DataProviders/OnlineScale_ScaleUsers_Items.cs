/*
 * Links a user to a scale through ScaleId and UserId and records SaveUserId. It also holds nine
 * boolean permissions, such as EditPlu, ManualSale and RejectInvoice, each false until set.
 */
namespace DataAccess.DataProviders
{
    public class OnlineScale_ScaleUsers_Items
    {
        public string Id { get; set; }
        public string SaveUserId { get; set; }
        public string ScaleId { get; set; }
        public string UserId { get; set; }
        public bool EditPlu { get; set; }
        public bool Report { get; set; }
        public bool AccessSetting { get; set; }
        public bool ManualSale { get; set; }
        public bool SaleChangePrice { get; set; }
        public bool SaleManualWeight { get; set; }
        public bool EditInvoice { get; set; }
        public bool Discount { get; set; }
        public bool RejectInvoice { get; set; }
    }
}
