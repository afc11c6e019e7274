/*
 * Response holder carrying invoice links, payment details and a result id and message together.
 */
using System.Web;

namespace AllaVex.Classes.SendFactor
{
    public class FactorLinkAndPaidDetailsClass
    {
        public FactorLinkDetail[] FactorLinks { get; set; }
        public Response.FactorPaidDetail[] paidDetail { get; set; }
        public int ResId { get; set; }
        public string ResMessage { get; set; }
    }
}
