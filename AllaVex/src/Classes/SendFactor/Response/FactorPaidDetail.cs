/*
 * Data holder for one payment against a factor, with its amount, date and authority string.
 */
using System;
using System.Web;

namespace AllaVex.Classes.SendFactor.Response
{
    public class FactorPaidDetail
    {
        public string BradetoFactorId { get; set; }
        public string PayAmount { get; set; }
        public DateTime PayDate { get; set; }
        public string PayAuthority { get; set; }
    }
}
