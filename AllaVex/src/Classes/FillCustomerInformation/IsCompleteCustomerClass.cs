namespace AllaVex.Classes.FillCustomerInformation
{
    /// <summary>
    /// Per-customer completeness result held by ResultCustomersInformationClass.
    /// </summary>
    public class IsCompleteCustomerClass
    {
    }
}
