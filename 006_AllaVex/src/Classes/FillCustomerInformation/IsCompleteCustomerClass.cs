namespace AllaVex.Classes.FillCustomerInformation
{
    /// <summary>
    /// Per-customer completeness result held by ResultCustomersInformationClass; nothing in the
    /// repository reads or fills its members, so it has none.
    /// </summary>
    public class IsCompleteCustomerClass
    {
    }
}
