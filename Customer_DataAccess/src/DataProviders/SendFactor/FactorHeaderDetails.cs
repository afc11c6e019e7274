using System;


namespace Customer_DataAccess.DataProviders.SendFactor
{
    /// <summary>
    /// Invoice header. Amounts are decimal to avoid rounding; customer fields identify the buyer.
    /// </summary>
    public  class FactorHeaderDetails
    {
        public string factorId { get; set; }

        public string factorNumber { get; set; }
        public DateTime factorDate { get; set; }
        public decimal factorService { get; set; }
        public decimal factorDelivery { get; set; }
        public decimal factorDiscount { get; set; }
        public decimal factorTax { get; set; }
        public decimal factorFinalAmount { get; set; }
        public string factordescription { get; set; }
        public string factorPack { get; set; }
        /// <summary>
        /// factorType is passed through as an int code with no enum.
        /// </summary>
        public int factorType { get; set; }
        public string FactorCustName { get; set; }
        public string FactorCustEconomical { get; set; }
        public string FactorCustNational { get; set; }
        public string FactorCustState { get; set; }
        public string FactorCustCityState { get; set; }
        public string FactorCustPostal { get; set; }
        public string FactorCustCity { get; set; }
        public string FactorCustAddress { get; set; }
        public string FactorCustPhone { get; set; }
        public int TempFactorId { get; set; }
    }
}
