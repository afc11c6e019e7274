/*
 * A string t_productID plus four Int32 values, all settable and unchecked for range.
 */
using System;



namespace DataAccess.DataProviders
{
    public class DP_CoffeItems
    {
        public string t_productID { get; set; }
        public Int32 Aroma { get; set; }
        public Int32 Acidity { get; set; }
        public Int32 Bitterness { get; set; }
        public Int32 Caffeine { get; set; }


    }
}
