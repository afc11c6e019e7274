/*
 * Carries one record as settable properties with no behaviour; Birthdate and InstallDate are
 * non-nullable DateTime, SoftwareType, PackType and IsClientOfPack are ints, and the rest are
 * strings.
 */
using System;

namespace DataAccess.DataProviders
{
    public class DP_CompanyItems
    {
        public String Id { get; set; }

        public String PackNumber { get; set; }

        public String FullName { get; set; }

        public String ShopName { get; set; }

        public String ShopTitle { get; set; }

        public String CustomerCode { get; set; }

        public DateTime Birthdate { get; set; }

        public String Mobile { get; set; }

        public String Phone { get; set; }

        public String Address { get; set; }

        public DateTime InstallDate { get; set; }

        public int SoftwareType { get; set; }

        public int PackType { get; set; }
        /// <summary>
        /// An int rather than a bool, so values other than 0 and 1 are accepted.
        /// </summary>
        public int IsClientOfPack { get; set; }
    }
}
