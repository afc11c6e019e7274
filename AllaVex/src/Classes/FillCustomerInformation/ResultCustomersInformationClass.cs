/*
 * Result holder grouping factor ids, IsCompleteCustomerClass entries and a comment string.
 */
using System.Web;

namespace AllaVex.Classes.FillCustomerInformation
{
    public class ResultCustomersInformationClass
    {
        public string[] FactorIds { get; set; }
        public IsCompleteCustomerClass[] IsCompleteCustomerClass { get; set; }
        public string Comment { get; set; }
    }
}
