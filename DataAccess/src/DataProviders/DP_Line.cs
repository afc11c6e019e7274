/*
 * Settable properties with no behaviour; IsMain and IsLast are independent bools and the other
 * four values are strings.
 */
namespace DataAccess.DataProviders
{
    public class DP_Line
    {
        public string Id { get; set; }
        public string WebServiceId { get; set; }
        public string Number { get; set; }
        public bool IsMain { get; set; }
        public string CommentLine { get; set; }
        public bool IsLast { get; set; }
    }
}
