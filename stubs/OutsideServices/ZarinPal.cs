// Stand-in for the ZarinPal payment gateway's SOAP service (namespace http://zarinpal.com/), the member
// the back end calls: PaymentVerification. A billing stand-in: every authority is unpaid (-21) unless
// a test's own call has listed it, with its amount, in zarinpal/paid.txt (Authority, Amount); a paid one
// verifies once (100, with a RefID) and then answers 101 (already verified). Verified authorities are
// kept in zarinpal/verified.txt.
using System.Linq;
using System.Web.Services;
using System.Web.Services.Protocols;

namespace OutsideServices
{
    [WebService(Namespace = "http://zarinpal.com/")]
    [SoapDocumentService(RoutingStyle = SoapServiceRoutingStyle.RequestElement)]
    public class ZarinPal : WebService
    {
        [WebMethod]
        [SoapDocumentMethod("#PaymentVerification")]
        [return: System.Xml.Serialization.XmlElement("Status")]
        public int PaymentVerification(string MerchantID, string Authority, int Amount, out long RefID)
        {
            RefID = 0;
            if (string.IsNullOrEmpty(MerchantID)) return -1;
            var paid = StubData.Read("zarinpal/paid.txt").FirstOrDefault(p => p[0] == Authority);
            if (paid == null) return -21;
            if (paid.Length < 2 || paid[1] != Amount.ToString()) return -50;
            var verified = StubData.Read("zarinpal/verified.txt").FirstOrDefault(v => v[0] == Authority);
            if (verified != null) { RefID = long.Parse(verified[1]); return 101; }
            RefID = 100000 + StubData.Read("zarinpal/verified.txt").Count + 1;
            StubData.Append("zarinpal/verified.txt", Authority, RefID.ToString());
            return 100;
        }
    }
}
