/*
 * Data holder pairing a factor id with a mobile number, both kept as strings.
 */
namespace AllaVex.Classes
{
    public class CompleteInformationCustomerClass
    {
        public string FactorId { get; set; }
        public string Mobile { get; set; }
    }
}
