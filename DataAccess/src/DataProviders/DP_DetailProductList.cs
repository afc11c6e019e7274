/*
 * Holds one record as settable properties with no behaviour; TypeDetailProduct is an int, two
 * flags are bools, SaveDate is a DateTime, and the two _XMl properties are plain strings that
 * nothing here parses.
 */
using System;

namespace DataAccess.DataProviders
{
    public class DP_DetailProductList
    {
        public string Id { get; set; }
        public string Title { get; set; }
        public int TypeDetailProduct { get; set; }
        public bool CompelationInformation { get; set; }
        public bool Status { get; set; }
        public string Comment { get; set; }
        public DateTime SaveDate { get; set; }
        public string UserId { get; set; }
        public string NewSelectTypeDetailProduct_XMl { get; set; }
        public string EditSelectTypeDetailProduct_XMl { get; set; }
    }
}
