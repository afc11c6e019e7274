/*
 * Holds invoice-level charge settings as repeated groups for Tax, Service, Salesman, Driver and
 * Discount. Each group is a boolean switch followed by percent, amount, set-type and priority
 * values. The percent and amount values are strings, so any arithmetic on them needs parsing
 * first.
 */
namespace DataAccess.DataProviders
{
    public class DP_SellFactorAmountSetting
    {
        public bool Tax { get; set; }
        public string TaxPrecent { get; set; }
        public string TaxAmount { get; set; }
        public string TaxSetType { get; set; }
        public string TaxPriority { get; set; }
        /// <summary>
        /// TaxCalculateType is a string, unlike the int CalculateType members of the Service,
        /// Salesman and Discount groups; the Driver group has no CalculateType at all.
        /// </summary>
        public string TaxCalculateType { get; set; }

        public bool Service { get; set; }

        public string ServicePrecent { get; set; }

        public string ServiceAmount { get; set; }

        public string ServiceSetType { get; set; }

        public string ServicePriority { get; set; }

        public int ServiceCalculateType { get; set; }
        /// <summary>
        /// The four pack factor type values are held as separate string properties rather than as a
        /// collection.
        /// </summary>
        public string PackFactorType1 { get; set; }
        public string PackFactorType2 { get; set; }
        public string PackFactorType3 { get; set; }
        public string PackFactorType4 { get; set; }

        public bool Salesman { get; set; }

        public string SalesmanPrecent { get; set; }

        public string SalesmanAmount { get; set; }

        public string SalesmanSetType { get; set; }

        public string SalesmanPriority { get; set; }

        public int SalesmanCalculateType { get; set; }

        public bool Driver { get; set; }

        public string DriverPrecent { get; set; }

        public string DriverAmount { get; set; }

        public string DriverSetType { get; set; }
        public string DriverPriority { get; set; }

        public bool Discount { get; set; }
        public string DiscountPrecent { get; set; }
        public string DiscountAmount { get; set; }
        public string DiscountSetType { get; set; }
        public string DiscountPriority { get; set; }
        public int DiscountCalculateType { get; set; }
        /// <summary>
        /// DiscountForFactorItems is an int, so it reads 0 when unset rather than null.
        /// </summary>
        public int DiscountForFactorItems { get; set; }
    }
}
