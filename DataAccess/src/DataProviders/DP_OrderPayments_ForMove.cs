/*
 * Carries one payment of an order, linked by t_orderID. The paid value is a string, and t_datePaid
 * is a non-nullable DateTime that reads DateTime.MinValue if never set.
 */
using System;

namespace DataAccess.DataProviders
{
    public class DP_OrderPayments_ForMove
    {
        public string ID { get; set; }
        public string t_orderID { get; set; }
        public string t_paid { get; set; }
        public DateTime t_datePaid { get; set; }
        public string t_paymentMethod { get; set; }
        public string cashDrawer { get; set; }
        public string paidBy { get; set; }
        public string comments { get; set; }
        public string PosPayComment { get; set; }


    }
}
