/*
 * Pairs a factor id with its payment link, short or full, as filled by Save_Factor.
 */
using System.Web;

namespace AllaVex.Classes.SendFactor
{
    public class FactorLinkDetail
    {
        public string FactorLink { get; set; }
        public string FactorId { get; set; }
    }
}
