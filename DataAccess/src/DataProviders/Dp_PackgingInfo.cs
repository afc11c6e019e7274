/*
 * Holds pack information and one person's contact details. The banner can be given both as raw
 * bytes and as BannerUrl, and nothing here keeps the two in step.
 */
namespace DataAccess.DataProviders
{
    public class Dp_PackgingInfo
    {
        public string ID { get; set; }
        public string AboutPack { get; set; }
        public byte[] Banner { get; set; }
        public string BannerUrl { get; set; }
        public string AgentName { get; set; }
        public string PersonName { get; set; }
        public string PersonNationalCode { get; set; }
        public string PersonMobile { get; set; }
        public string PersonBirthDate { get; set; }
    }
}
