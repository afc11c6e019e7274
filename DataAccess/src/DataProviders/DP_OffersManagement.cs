/*
 * Holds an offer whose FromDate and ToDate are nullable, so either bound may be absent, plus a
 * filter with an int FilterType and string From and To values.
 */
using System;

namespace DataAccess.DataProviders
{
   public class DP_OffersManagement
    {
        public string tittle { get; set; }
        public DateTime? FromDate { get; set; }
        public DateTime? ToDate { get; set; }
        public string Description { get; set; }
       public bool Status { get; set; }
    }
    public class DP_OffersManagement_Filter
    {
        public int FilterType { get; set; }
        public string FromValue { get; set; }
        public string ToValue { get; set; }
    }
}
